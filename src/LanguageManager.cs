/*
 * Looks up display texts by id from a per-language text resource. The resource is loaded lazily
 * whenever currentLanguage differs from the language last loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager : Singleton<LanguageManager>
{
    // Fields

    private Dictionary<string, string> _texts;
    private string _loadedLanguage;

    // Properties

    public string currentLanguage { get; set; } = "en";

    // Methods

    public static string Gets(string id)
    {
        return instance.GetById(id);
    }

    public string GetById(string id)
    {
        if (this._loadedLanguage != this.currentLanguage)
        {
            this._Load();
        }
        string text;
        // Unknown ids come back unchanged.
        return this._texts.TryGetValue(id, out text) ? text : id;
    }

    public string GetById(string id, Dictionary<string, string> parameters)
    {
        string text = this.GetById(id);
        foreach (KeyValuePair<string, string> parameter in parameters)
        {
            // Plain replacement in dictionary order: "Wave {n}" with {n} set to 5 gives "Wave 5".
            text = text.Replace(parameter.Key, parameter.Value);
        }
        return text;
    }

    private void _Load()
    {
        // Recorded before loading, so a missing resource is not looked up again on every call and
        // all ids return themselves.
        this._loadedLanguage = this.currentLanguage;
        this._texts = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>("LANGUAGE_" + this.currentLanguage);
        if (asset == null)
        {
            return;
        }
        // One "ID=Text" per line; "#" starts a comment line.
        foreach (string line in asset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            // index > 0 skips lines with an empty key; only a # in the first column marks a
            // comment.
            if (index > 0 && !line.StartsWith("#"))
            {
                // Only the key is trimmed, so "A = b" stores " b". The first = splits, so values
                // may contain =, and a later line wins for a repeated id.
                this._texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).TrimEnd('\r');
            }
        }
    }
}
