/*
 * Stores font replacements under a key made of font style plus locale. Lookups fall back to an
 * entry registered with an empty style, which is keyed by the locale alone.
 */
using System.Collections.Generic;

public class FontManager : Singleton<FontManager>
{
    // Fields

    private Dictionary<string, FontReplacementStruct> _fontReplacements;

    // Constructor

    public FontManager()
    {
        this._fontReplacements = new Dictionary<string, FontReplacementStruct>();
    }

    // Methods

    public void RegisterFontReplacement(string fontStyle, string locale, FontReplacementStruct fontReplacement)
    {
        // Dictionary.Add throws on a duplicate key, so each style and locale pair can be
        // registered only once.
        this._fontReplacements.Add(this._GetKey(fontStyle, locale), fontReplacement);
    }

    public FontReplacementStruct GetFontReplacement(string fontStyle, string locale)
    {
        if (this._fontReplacements.ContainsKey(this._GetKey(fontStyle, locale)))
        {
            return this._fontReplacements[this._GetKey(fontStyle, locale)];
        }
        else if (this._fontReplacements.ContainsKey(locale))
        {
            return this._fontReplacements[locale];
        }

        return null;
    }

    private string _GetKey(string fontStyle, string locale)
    {
        if (!string.IsNullOrEmpty(fontStyle))
        {
            // The key is plain concatenation: style "Title" with locale "en" gives "Titleen".
            return fontStyle + locale;
        }
        else
        {
            return locale;
        }
    }
}
