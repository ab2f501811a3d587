/*
 * Plain data holders for level section prefabs, roads, items, points, random props, light-map
 * assignments and mission road lists, with most positions and ids kept as strings. Road and
 * mission entries return their '|'-separated field as a list on request. Light-map parents create
 * their lookup dictionary lazily. SEHLevelDifficultyData is a component that converts a difficulty
 * between its enum and a numeric id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SEHPrefabsItemParent
{
    public List<SEHPrefabsItemData> lstPrefabsItemData;
}
public class SEHPrefabsItemData
{
    public string id;
    public string difficulty;
    public List<SEHRoadData> lstRoadData;
    public List<SEHItemData> lstItemData;
    public List<SEHPointData> lstPointData;
    public List<SEHRandPropData> lstRandPropData;
}
public class SEHItemData
{
    public string name;
    public string pos;
    public string angle;
    public string param;

    public SEHItemData()
    {
        pos = string.Empty;
        angle = string.Empty;
        name = string.Empty;
        param = string.Empty;
    }
}
public class SEHRoadData
{
    public string name;
    public string pos;

    List<string> lstPos;
    public List<string> GetLstPos()
    {
        // The list is rebuilt by splitting pos on every call. "a|b" gives two entries, an empty
        // pos gives one empty entry, and a null pos throws NullReferenceException.
        return lstPos = new List<string>(pos.Split('|'));
    }
}
public class SEHPointData
{
    public string name;
    public string pos;
    public int type;//0为直接使用的点，1为会创建prefab的点

    /// <summary>
    /// This is set only through SetPos and is not parsed from pos, so GetPos returns Vector3.zero
    /// until SetPos has been called.
    /// </summary>
    Vector3 vec3Pos;
    public Vector3 GetPos()
    {
        return vec3Pos;
    }
    public void SetPos(Vector3 _pos)
    {
        vec3Pos = _pos;
    }
}
public class SEHRandPropData
{
    public string name;
    public string pos;
    public string angle;
}

public class SEHLightMapDataMangage
{
    public List<SEHLightMapParent> lstLightMapParent { get; set; }
}
public class SEHLightMapParent
{
    public string name { get; set; }
    public List<SEHLightMapData> lstLightMapData { get; set; }

    Dictionary<string, SEHLightMapData> dicLightMapData;
    public Dictionary<string, SEHLightMapData> GetLightMapData()
    {
        // The dictionary is created on the first call and then kept. Nothing here fills it from
        // lstLightMapData, so callers must fill the dictionary they get back.
        if (dicLightMapData == null)
        {
            dicLightMapData = new Dictionary<string, SEHLightMapData>();
        }
        return dicLightMapData;
    }
}
public class SEHLightMapData
{
    public string name { get; set; }
    public int lightMapID { get; set; }
    public string lightMapOffset { get; set; }
}

public class SEHMissionRoadMangage
{
    public List<SEHMissionRoadParent> lstMissionRoadParent;
}
public class SEHMissionRoadParent
{
    public string missionID;
    public List<SEHMissionRoadData> lstMissionRoadData;
}
public class SEHMissionRoadData
{
    public string ID;
    public string style;
    public string difficulty;
    public string roadID;

    List<string> lstRoadID;
    public List<string> GetLstRoadID()
    {
        // Splits roadID the same way GetLstPos splits pos. The result is a new list on each call,
        // and a null roadID throws.
        return lstRoadID = new List<string>(roadID.Split('|'));
    }
}

public class SEHLevelDifficultyData : MonoBehaviour
{
    public DifficultyType mDifficultyType;
    public enum DifficultyType
    {
        One = 0,
        Two = 1,
        Three = 2,
    }
    public int TypeToID()
    {
        // Returns the same number as the enum's underlying value, and any value outside One to
        // Three gives 0.
        int tID = 0;
        switch (mDifficultyType)
        {
            case DifficultyType.One:
                tID = 0;
                break;
            case DifficultyType.Two:
                tID = 1;
                break;
            case DifficultyType.Three:
                tID = 2;
                break;
        }
        return tID;
    }
    public void IDtoType(string _id)
    {
        // Only "0", "1" and "2" are matched; any other string, including null, leaves
        // mDifficultyType unchanged.
        switch (_id)
        {
            case "0":
                mDifficultyType = DifficultyType.One;
                break;
            case "1":
                mDifficultyType = DifficultyType.Two;
                break;
            case "2":
                mDifficultyType = DifficultyType.Three;
                break;
        }
    }
}
