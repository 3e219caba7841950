/*
 * Adds no members of its own; the constructor passes id, name and optional resource name straight
 * to SelectModel.
 */
using UnityEngine;

public class MenuItemSelectModel : SelectModel
{
    public MenuItemSelectModel(string idIn, string nameIn, string resourceNameIn = null)
        : base(idIn, nameIn, resourceNameIn)
    {
    }
}
