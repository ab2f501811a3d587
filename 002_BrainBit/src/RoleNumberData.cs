/*
 * Lazily created singleton that fills itself through the inherited InitData and reads named
 * columns per id; RefreshData reloads from the same path.
 */
using UnityEngine;

public class RoleNumberData : IData
{
    public static readonly string fileName;
    private static RoleNumberData instance;

    private RoleNumberData()
    {
        InitData("Data/RoleNumberData");
    }

    public static RoleNumberData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RoleNumberData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/RoleNumberData");
    }

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    /// <summary>
    /// int.Parse throws if the column text is not an integer.
    /// </summary>
    public int GetRoloIconId(int id)
    {
        return int.Parse(GetProperty("RoloIconId", id));
    }

    public int GetPlayerIconId(int id)
    {
        return int.Parse(GetProperty("PlayerIconId", id));
    }
}
