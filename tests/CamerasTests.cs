/*
 * Drives the tower cameras and font swapping with real engine objects, and checks what ends up on
 * screen. Follow wires a camera to a ZoomableCamera and a GameModel, hooks the camera's Update to
 * that camera's object, and lets a few frames pass before anything is checked. Model builds the
 * GameModel from id and model pairs. AssertBounds turns the camera's centre and orthographic size
 * back into the top and bottom edges. Label builds a text object whose FontChanger acts on the
 * material it starts with.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class CamerasTests : TestHost
{
    /// <summary>
    /// The aspect is set before anything is wired, so the first Update already uses it. The three
    /// frames give the camera time to reach its target before the caller asserts.
    /// </summary>
    private static ZoomableCamera Follow(AbstractTowerCamera camera, GameModel gameModel, float aspect = 16f / 9f)
    {
        ZoomableCamera zoomable = new ZoomableCamera();
        zoomable.camera.aspect = aspect;
        camera.SetZoomableCamera(zoomable);
        camera.SetGameModel(gameModel);
        zoomable.camera.gameObject.AddComponent<UpdateHandler>().update += camera.Update;
        Frames(3);
        return zoomable;
    }

    /// <summary>
    /// Pairs alternate between a string id and its model. An odd count throws on pairs[i + 1], and
    /// an id that is not a string fails the cast.
    /// </summary>
    private static GameModel Model(params object[] pairs)
    {
        GameModel gameModel = new GameModel();
        for (int i = 0; i < pairs.Length; i += 2)
        {
            gameModel.AddDataModel((string)pairs[i], pairs[i + 1]);
        }
        return gameModel;
    }

    /// <summary>
    /// Top is y + orthographicSize and bottom is y - orthographicSize. Both are compared to one
    /// decimal place, so 53.3 matches 53.33.
    /// </summary>
    private static void AssertBounds(float top, float bottom, ZoomableCamera zoomable)
    {
        float y = zoomable.camera.transform.position.y;
        Assert.Equal(top, y + zoomable.camera.orthographicSize, 1);
        Assert.Equal(bottom, y - zoomable.camera.orthographicSize, 1);
    }

    /// <summary>
    /// The material is assigned before FontChanger is added, so the changer sees the material name
    /// when it starts.
    /// </summary>
    private static TextMeshProUGUI Label(string material)
    {
        TextMeshProUGUI label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.fontSharedMaterial = new Material(material);
        label.gameObject.AddComponent<FontChanger>();
        return label;
    }

    [Fact]
    public void SingleTowerCameraMovesToTheHighestTowerAsItRises()
    {
        DataModelFloat highest = new DataModelFloat(50);
        ZoomableCamera zoomable = Follow(new SingleTowerCamera(), Model("LOWEST_TOWER", new DataModelFloat(25), "HIGHEST_TOWER", highest));
        AssertBounds(61.5f, 15, zoomable);

        // Only the highest tower moves. Raising it by 10 lifts the top from 61.5 to 71.5, while
        // the bottom stays at 15.
        highest.value = 60;
        Frames(3);
        AssertBounds(71.5f, 15, zoomable);
    }

    [Fact]
    public void TowerCamerasWithoutTheirModelsThrow()
    {
        const string missing = "GameModel does not contain data model with id ";
        // Each camera names the first model id it fails to find. SingleTowerCamera gets
        // LOWEST_TOWER, so the error moves on to HIGHEST_TOWER.
        Assert.Equal(missing + "TOWER_HEIGHT", Assert.Throws<Exception>(() => new TowerCamera().SetGameModel(new GameModel())).Message);
        Assert.Equal(missing + "HIGHEST_TOWER", Assert.Throws<Exception>(() => new SingleTowerCamera().SetGameModel(Model("LOWEST_TOWER", new DataModelFloat()))).Message);
        Assert.Equal(missing + "WIDEST_TOWER", Assert.Throws<Exception>(() => new WidthTowerCamera().SetGameModel(Model("TOWER_HEIGHT", new TowerHeightModel()))).Message);
    }

    [Fact]
    public void TowerCameraTargetsKeepTheirLimits()
    {
        // A low tower keeps the top at 9 + 4 + 6; a high one caps the view at 30.
        AssertBounds(19, 0, Follow(new TowerCamera(), Model("TOWER_HEIGHT", new TowerHeightModel(2))));
        AssertBounds(50, 20, Follow(new TowerCamera(), Model("TOWER_HEIGHT", new TowerHeightModel(40))));
        // Close towers still get the minimum view height.
        AssertBounds(41.5f, 0, Follow(new SingleTowerCamera(), Model("LOWEST_TOWER", new DataModelFloat(5), "HIGHEST_TOWER", new DataModelFloat(10))));
        // Width over aspect.
        WidthTowerCamera width = new WidthTowerCamera();
        // A portrait aspect of 0.5625 gives bounds 53.3 units tall, which is about 53.3 × 0.5625 ≈
        // 30 units of width.
        ZoomableCamera zoomable = Follow(width, Model("WIDEST_TOWER", new DataModelFloat(28)), 0.5625f);
        AssertBounds(53.3f, 0, zoomable);

        // The offset shifts the bounds sent.
        width.SetCameraOffset(new DataModelFloat(5));
        // One frame is enough for the new offset to apply. Both edges drop by exactly 5, from
        // 53.3/0 to 48.3/-5.
        Frames(1);
        AssertBounds(48.3f, -5, zoomable);
    }

    [Fact]
    public void DesertBackgroundsMirrorTheZoomableCamera()
    {
        ZoomableCamera zoomable = new ZoomableCamera();
        List<AbstractBackground> backgrounds = new SinglePlayerPuzzleGameModeFactory(10, 20, 3).backgroundFactory.CreateBackgrounds(zoomable);
        MirrorCamera mirror = new MirrorCamera(zoomable.camera, "Foreground", "Mirror", false, true);
        zoomable.camera.transform.position = new Vector3(4, 0, -10);
        // The vertical bounds are 30 and 10. The background cameras below should sit at their
        // midpoint, y = 20, with orthographic size 10, half of 30 - 10.
        zoomable.SetVerticalBounds(30, 10);
        backgrounds.ForEach(background => background.Update());
        mirror.Update();
        // The mirror camera copies the zoomable camera's own position, unaffected by the bounds.
        Assert.Equal(new Vector3(4, 0, -10), mirror.camera.transform.position);

        Camera sun = Root("BackgroundCamera").GetComponent<Camera>();
        Camera distortion = Root("DesertDistortionBackgroundCamera").GetComponent<Camera>();
        foreach (Camera camera in new Camera[] { sun, distortion })
        {
            Assert.Equal(new Vector3(4, 20, -10), camera.transform.position);
            Assert.Equal(10, camera.orthographicSize);
            Assert.Equal(CameraClearFlags.Depth, camera.clearFlags);
            Assert.Equal(1 << LayerMask.NameToLayer("Background"), camera.cullingMask);
        }
        // Sun draws at depth 1 and the distortion camera at depth 3, so distortion renders over
        // the sun layer.
        Assert.Equal(new float[] { 1, 3 }, new float[] { sun.depth, distortion.depth });
        Assert.Equal("DESERT_DISTORTION_MATERIAL", distortion.GetComponent<PostProcessMonoBehaviour>().material.name);
        Transform sunContainer = Root("BackgroundContainerSun").transform;
        Assert.Equal(500, sunContainer.position.z);
        Assert.Equal(3, sunContainer.childCount);
        Assert.Equal(300, Root("DesertDistortionBackgroundContainer").transform.position.z);
    }

    [Fact]
    public void FontChangerSwapsTheStyleFontAndMaterialEveryTime()
    {
        Singleton<FontManager>.instance.RegisterFontReplacement("Title", "en", new FontReplacementStruct("TITLE_FONT_EN", "TITLE_MATERIAL_EN"));
        // Two runs check that each newly created label gets the replacement, not just the first
        // one. The label is destroyed each time so only one exists per run.
        for (int run = 0; run < 2; run++)
        {
            TextMeshProUGUI label = Label("Title Outline");
            Assert.Equal("TITLE_FONT_EN", label.font.name);
            Assert.Equal("TITLE_MATERIAL_EN", label.fontSharedMaterial.name);

            UnityEngine.Object.Destroy(label.gameObject);
        }
    }

    [Fact]
    public void FontChangerFallsBackToTheLanguageThenToTheSourceMaterial()
    {
        TextMeshProUGUI untouched = Label("Title Outline");
        // With no replacement registered, FontChanger leaves the font unset.
        Assert.Null(untouched.font);

        // An empty style id is accepted, and it covers a style with no registration of its own,
        // here Body. A null style id throws.
        Singleton<FontManager>.instance.RegisterFontReplacement("", "en", new FontReplacementStruct("TEXT_FONT_EN"));
        Assert.Throws<ArgumentException>(() => Singleton<FontManager>.instance.RegisterFontReplacement(null, "en", new FontReplacementStruct("TITLE_FONT_EN")));
        TextMeshProUGUI label = Label("Body Outline");
        Assert.Equal("TEXT_FONT_EN", label.font.name);
        // The replacement gave only a font, so the label keeps its original material.
        Assert.Equal("Body Outline", label.fontSharedMaterial.name);

        Singleton<LanguageManager>.instance.currentLanguage = "de";
        Material source = new Material("Body Shadow");
        // Once the language is "de", which has no registration, UpdateFontMaterial keeps the exact
        // material instance it was given.
        label.GetComponent<FontChanger>().UpdateFontMaterial(source);
        Assert.Same(source, label.fontSharedMaterial);
    }
}
