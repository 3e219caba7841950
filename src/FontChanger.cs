/*
 * Replaces the font and font material of a TextMeshPro or TextMeshProUGUI label on the same object
 * with a per-language replacement looked up in FontManager. The lookup style comes from a material
 * name: the supplied material's name if one is given, otherwise the label's shared material name.
 * Every material this component assigns is registered with MaterialUtil under it and cleaned up in
 * OnDestroy. UpdateFontMaterial runs on Awake and can also be called directly with a source
 * material.
 */
using UnityEngine;
using TMPro;

public class FontChanger : WBMonoBehaviour
{
    // Fields

    private TextMeshProUGUI _labelUGUI;
    private TextMeshPro _label;

    // Methods

    private void Awake()
    {
        this.UpdateFontMaterial();
    }

    private void OnDestroy()
    {
        MaterialUtil.CleanupMaterials(this);
    }

    public void UpdateFontMaterial(Material sourceMaterial = null)
    {
        // If no FontManager instance exists, nothing changes and the labels keep their authored
        // fonts.
        if (Singleton<FontManager>.exists)
        {
            this._label = base.GetComponent<TextMeshPro>();
            this._labelUGUI = base.GetComponent<TextMeshProUGUI>();

            string fontMaterialStyle = sourceMaterial != null ? sourceMaterial.name : null;
            if (fontMaterialStyle == null)
            {
                if (this._label != null)
                {
                    fontMaterialStyle = this._label.fontSharedMaterial.name;
                }
                // When both label kinds are present, the UGUI label's material name wins because
                // it is read last.
                if (this._labelUGUI != null)
                {
                    fontMaterialStyle = this._labelUGUI.fontSharedMaterial.name;
                }
            }

            // Only the text before the first space is used as the style, so a material named
            // "Title Outline" looks up style "Title". A name with no space is used whole.
            int location = fontMaterialStyle.IndexOf(" ");
            if (location != -1)
            {
                fontMaterialStyle = fontMaterialStyle.Substring(0, location);
            }

            // FontManager falls back to a locale-only entry when no style-specific replacement is
            // registered for the current language.
            FontReplacementStruct fontReplacement = Singleton<FontManager>.instance.GetFontReplacement(fontMaterialStyle, Singleton<LanguageManager>.instance.currentLanguage);
            if (fontReplacement != null)
            {
                // Each resource is applied only if it is named and present in ResourceManager, so
                // a replacement may change the font, the material, or both.
                if (fontReplacement.fontResource != null && Singleton<ResourceManager>.instance.ResourceExists(fontReplacement.fontResource))
                {
                    TextMeshProFont fontAsset = (TextMeshProFont)Singleton<ResourceManager>.instance.GetRawByName(fontReplacement.fontResource);
                    if (this._label != null && fontAsset != null)
                    {
                        this._label.font = fontAsset;
                    }
                    if (this._labelUGUI != null && fontAsset != null)
                    {
                        this._labelUGUI.font = fontAsset;
                    }
                }

                if (fontReplacement.fontMaterialResource != null && Singleton<ResourceManager>.instance.ResourceExists(fontReplacement.fontMaterialResource))
                {
                    Material material = (Material)Singleton<ResourceManager>.instance.GetRawByName(fontReplacement.fontMaterialResource);
                    if (this._label != null && material != null)
                    {
                        this._label.fontMaterial = material;

                        // The material read back from the label is what gets registered, so
                        // OnDestroy can clean it up through MaterialUtil.
                        MaterialUtil.AddMaterial(this, this._label.fontMaterial);
                    }
                    if (this._labelUGUI != null && material != null)
                    {
                        this._labelUGUI.fontMaterial = material;

                        MaterialUtil.AddMaterial(this, this._labelUGUI.fontMaterial);
                    }
                }
            }
            else if(sourceMaterial != null)
            {
                // With no replacement for this style and locale, an explicitly passed material is
                // applied as it is.
                if(this._label != null)
                {
                    this._label.fontMaterial = sourceMaterial;

                    MaterialUtil.AddMaterial(this, this._label.fontMaterial);
                }
                if(this._labelUGUI != null)
                {
                    this._labelUGUI.fontMaterial = sourceMaterial;

                    MaterialUtil.AddMaterial(this, this._labelUGUI.fontMaterial);
                }
            }
        }
    }
}
