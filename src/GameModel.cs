/*
 * Stores data models of any type under string ids.
 */
using System.Collections.Generic;

public class GameModel
{
    // Fields

    private Dictionary<string, object> _dataModels;

    // Constructor

    public GameModel()
    {
        this._dataModels = new Dictionary<string, object>();
    }

    // Methods

    public void AddDataModel(string id, object dataModel)
    {
        // Adding an id that already exists replaces the earlier model.
        this._dataModels[id] = dataModel;
    }

    public bool ContainsDataModel(string id)
    {
        return this._dataModels.ContainsKey(id);
    }

    public T GetDataModel<T>(string id)
    {
        // Throws if the id is absent or the stored model is not a T; use ContainsDataModel to test
        // for the first case.
        return (T)this._dataModels[id];
    }
}
