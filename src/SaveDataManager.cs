/*
 * Caches save models by id. Each model is built on first request from a file of key=value lines
 * under Application.persistentDataPath. SaveUser writes the player stats and the user data back to
 * the PS and USER files. Only PlayerStats and User are filled from the loaded data.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SaveDataManager : Singleton<SaveDataManager>
{
    // Fields
    private Dictionary<string, object> _models = new Dictionary<string, object>();

    // Methods
    public T GetSaveModel<T>(string id) where T : new()
    {
        object model;
        if (!this._models.TryGetValue(id, out model))
        {
            model = new T();
            Dictionary<string, string> data = this._Load(id);
            if (model is PlayerStats)
            {
                ((PlayerStats)model).Read(data);
            }
            if (model is User)
            {
                ((User)model).Read(data);
            }
            this._models[id] = model;
        }
        // The cache keeps whichever type was made first, so asking for the same id with a
        // different T throws InvalidCastException.
        return (T)model;
    }

    public void SaveUser(IUser user)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        this.GetSaveModel<PlayerStats>("PS").Write(data);
        this._Save("PS", data);

        data = new Dictionary<string, string>();
        data["username"] = user.username;
        user.gameStats.Write(data);
        this._Save("USER", data);
    }

    private string _GetPath(string id)
    {
        return Path.Combine(Application.persistentDataPath, id + ".sav");
    }

    private Dictionary<string, string> _Load(string id)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        string path = this._GetPath(id);
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                // Splits at the first '=', so values may contain '=' but keys cannot. Lines
                // without '=' or starting with it are skipped, and a repeated key keeps its last
                // value.
                int index = line.IndexOf('=');
                if (index > 0)
                {
                    data[line.Substring(0, index)] = line.Substring(index + 1);
                }
            }
        }
        return data;
    }

    private void _Save(string id, Dictionary<string, string> data)
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> pair in data)
        {
            lines.Add(pair.Key + "=" + pair.Value);
        }
        // CreateDirectory does nothing if the folder already exists, and WriteAllLines replaces
        // the whole file.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(this._GetPath(id), lines);
    }
}
