/*
 * Opens explanation popups and the paged explanation overview, then drives them with keys, input
 * actions and clicks. The checks cover layout, animation timing, paging, sounds and when the
 * popups close. OpenExplanation ties each popup to one controller id and records every close event
 * in a shared list. Dots turns the pagination row into a string such as "o*oo", so the current
 * page can be read at a glance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExplanationsTests : TestHost
{
    /// <summary>
    /// Transform.Find returns null for a missing path, so a wrong path fails here with a null
    /// reference, not an assertion.
    /// </summary>
    private static GameObject Child(GameObject parent, string path)
    {
        return parent.transform.Find(path).gameObject;
    }

    private static ExplanationPopup OpenExplanation(string id, string controllerId, List<int> closes)
    {
        // Only the given controller id is attached. Input from other controllers should not reach
        // the popup.
        ExplanationPopup popup = new ExplanationPopup(id, new List<AbstractGameController> { new AbstractGameController(controllerId) });
        popup.close += (BasePopup p) => closes.Add(1);
        popup.Open();
        return popup;
    }

    /// <summary>
    /// Each pagination child adds "*" when its Active child is on and "o" otherwise. With no
    /// children the result is empty.
    /// </summary>
    private static string Dots(GameObject skin)
    {
        Transform pagination = skin.transform.Find("Pagination");
        string dots = string.Empty;
        for (int i = 0; i < pagination.childCount; i++)
        {
            dots += pagination.GetChild(i).Find("Active").gameObject.activeSelf ? "*" : "o";
        }
        return dots;
    }

    [Fact]
    public void ExplanationPopupSlidesInThenTheKeyboardsContinueClosesIt()
    {
        Start();
        List<int> closes = new List<int>();
        ExplanationPopup popup = OpenExplanation(Explanation.MULTIPLAYER_PUZZLE_NORMAL, "KEYBOARD", closes);
        RectTransform title = Child(popup.skin, "Title").GetComponent<RectTransform>();
        Assert.Equal("Puzzle", Text(popup.skin.transform, "Title"));
        Assert.Equal("Normal", Text(popup.skin.transform, "Difficulty/DifficultyTitle"));
        Assert.Equal("EXPLANATION_SPELLS_DARK", Child(popup.skin, "Difficulty/DarkSpells").transform.GetChild(0).name);
        Assert.Equal(-1200f, title.anchoredPosition.y);
        // This Return lands while the title is still sliding in from -1200. The later empty closes
        // list shows it did not close the popup.
        Key(KeyCode.Return);
        Frames(0.8f);
        Assert.False(Child(popup.skin, "Continue").activeSelf);
        // At 0.8 s the Continue button is still hidden. After 1 s in total the title has reached
        // 300 and Continue and DisableExplanations appear.
        Frames(0.2f);
        Assert.Equal(300f, title.anchoredPosition.y, 3);
        Assert.True(Child(popup.skin, "Continue").activeSelf);
        Assert.True(Child(popup.skin, "DisableExplanations").activeSelf);
        Assert.Empty(closes);
        Key(KeyCode.Return);
        Frames(1f);
        Assert.Single(closes);
        Assert.False(popup.skin.activeSelf);
    }

    [Fact]
    public void ExplanationOverviewPopupPagesWithItsDotsAndBackClosesIt()
    {
        Start();
        ExplanationOverviewPopup popup = new ExplanationOverviewPopup("KEYBOARD");
        int closes = 0;
        popup.close += (BasePopup p) => closes++;
        popup.Open();
        GameObject pages = Child(popup.skin, "ScrollComponent");
        Assert.Equal(4, pages.transform.childCount);
        Assert.True(Child(pages, "EXPLANATION_OVERVIEW_CONTROLS_ITEM/Controls/KEYBOARD").activeSelf);
        Assert.Equal("*ooo", Dots(popup.skin));
        Key(KeyCode.RightArrow);
        Frames(0.3f);
        Assert.Equal("o*oo", Dots(popup.skin));
        // One right step moves the pages to x = -2000 and plays a single select sound.
        Assert.Equal(-2000f, pages.GetComponent<RectTransform>().anchoredPosition.x, 3);
        Assert.Equal("Race", Text(pages.transform.GetChild(1), "Title"));
        Assert.StartsWith("SFX_MENU_SELECT_0", Sounds().Single());
        Key(KeyCode.LeftArrow);
        Assert.Equal("*ooo", Dots(popup.skin));
        Key(KeyCode.Escape);
        Assert.Equal(1, closes);
        Assert.Contains("SFX_MENU_CANCEL", Sounds());
    }

    [Fact]
    public void ExplanationPopupHearsOnlyItsControllersAndInviteOnlyWhileExplanationsAreOn()
    {
        Start();
        PlayerStats stats = Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>("PS");
        List<int> closes = new List<int>();
        ExplanationPopup popup = OpenExplanation(Explanation.MULTIPLAYER_RACE_PRO, "PAD1", closes);
        // The popup belongs to PAD1, so a keyboard Return after a full second still leaves it
        // open.
        EngineHost.Click(popup.skin);
        Frames(1f);
        Key(KeyCode.Return);
        Assert.Empty(closes);
        // INVITE from the owning pad closes the popup. It also turns explanations off in both the
        // manager and the saved PlayerStats.
        Singleton<InputActionManager>.instance.SendAction("INVITE", "PAD1", 1f);
        Frames(1f);
        Assert.Single(closes);
        Assert.False(Singleton<ExplanationManager>.instance.explanationsEnabled);
        Assert.False(stats.explanationsEnabled);

        // Only the saved flag is set back to true. With the popup opened again,
        // DisableExplanations stays hidden, INVITE no longer closes it, and the flag stays on; a
        // click closes it instead.
        stats.explanationsEnabled = true;
        closes.Clear();
        popup = OpenExplanation(Explanation.MULTIPLAYER_RACE_PRO, "PAD1", closes);
        Frames(1f);
        Assert.False(Child(popup.skin, "DisableExplanations").activeSelf);
        Singleton<InputActionManager>.instance.SendAction("INVITE", "PAD1", 1f);
        Frames(1f);
        Assert.Empty(closes);
        Assert.True(stats.explanationsEnabled);
        EngineHost.Click(popup.skin);
        Frames(1f);
        Assert.Single(closes);
    }

    [Fact]
    public void ExplanationsShowOnlyTheirDifficultyAndSpells()
    {
        List<int> closes = new List<int>();
        ExplanationPopup easy = OpenExplanation(Explanation.MULTIPLAYER_SURVIVAL_EASY, "KEYBOARD", closes);
        Assert.Equal("Easy", Text(easy.skin.transform, "Difficulty/DifficultyTitle"));
        Assert.Equal(1, Child(easy.skin, "Difficulty/LightSpells").transform.childCount);
        // Easy shows one light spell and no dark spells. The single-player explanation hides the
        // whole difficulty block and shows only the mode image.
        Assert.Equal(0, Child(easy.skin, "Difficulty/DarkSpells").transform.childCount);
        ExplanationPopup single = OpenExplanation(Explanation.SINGLE_PLAYER_RACE_01, "KEYBOARD", closes);
        Assert.Equal("EXPLANATION_IMAGE_RACE", Child(single.skin, "ModeImageContainer").transform.GetChild(0).name);
        Assert.False(Child(single.skin, "Difficulty").activeSelf);
    }

    [Fact]
    public void ExplanationOverviewPopupShowsTheDevicesControlsStopsAtTheEndsAndClosesOnBackClick()
    {
        Start();
        // Giving PAD1 a GAMEPAD device makes the controls page show the gamepad layout in place of
        // the keyboard one.
        MonoBehaviourSingleton<ControllerManager>.instance.SetDeviceForControllerId("PAD1", new InControl.InputDevice("GAMEPAD"));
        ExplanationOverviewPopup popup = new ExplanationOverviewPopup("PAD1");
        int closes = 0;
        popup.close += (BasePopup p) => closes++;
        popup.Open();
        GameObject controls = Child(popup.skin, "ScrollComponent/EXPLANATION_OVERVIEW_CONTROLS_ITEM/Controls");
        Assert.True(Child(controls, "GAMEPAD").activeSelf);
        Assert.False(Child(controls, "KEYBOARD").activeSelf);
        // Left on the first page neither moves nor plays a sound.
        Key(KeyCode.LeftArrow);
        Assert.Equal("*ooo", Dots(popup.skin));
        Assert.Empty(Sounds());
        // Four right presses from page one stop on page four. Only three presses moved, so only
        // three sounds play.
        for (int i = 0; i < 4; i++)
        {
            Key(KeyCode.RightArrow);
        }
        Assert.Equal("ooo*", Dots(popup.skin));
        Assert.Equal(3, Sounds().Count);
        // The second Back click adds no close, and afterwards the pagination is empty. Closing by
        // click plays no cancel sound, unlike Escape.
        EngineHost.Click(Child(popup.skin, "Back"));
        EngineHost.Click(Child(popup.skin, "Back"));
        Assert.Equal(1, closes);
        Assert.Equal(string.Empty, Dots(popup.skin));
        Assert.DoesNotContain("SFX_MENU_CANCEL", Sounds());
    }
}
