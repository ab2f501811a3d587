/*
 * Plain holder for a role id and three prefab names, for the structure, roof and plant, with no
 * logic of its own.
 */
using UnityEngine;

public class RoleHouseBase {

    public RoleHouseBase()
    {
    }

    public string pRoldId
    {
        get;
        set;
    }

    public string pStructPrefabName
    {
        get;
        set;
    }

    public string pRoofPrefabName
    {
        get;
        set;
    }

    public string pPlantPrefabName
    {
        get;
        set;
    }
}
