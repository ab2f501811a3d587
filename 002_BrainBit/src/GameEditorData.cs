/*
 * Loads keyed configuration tables from JSON text assets through Resources.Load and writes edited
 * tables back as .txt files under Application.dataPath with LitJson. Each loader turns the entries
 * under jdman[0] into a Dictionary keyed by ID. The AddJson overloads add an entry that is usually
 * copied from the highest numeric key, which is capped for unit data. The SaveJson overloads
 * rebuild manager objects, mostly in sorted key order, and overwrite the file. An editing pass is
 * load, then AddJson or SaveJson_Node, then SaveJson. SaveJson_Node reads scene objects under a
 * root named UnitRoadParent into GetCompress transform strings, and the grammar helpers expand
 * '|', '*' and ':' strings into random picks.
 */
using JsonFx.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public static class GameEditorData
{
    #region 全局变量

    /// <summary>
    /// These caps are compared as strings by GetMaxKey(keys, max), so AddJson for unit layouts and
    /// unit paths only considers keys that do not sort above the cap. For example, with cap "19999"
    /// the key "20001" is skipped and "10002" counts. The fields are static and writable, so
    /// changing one affects every later AddJson call that reads it.
    /// </summary>
    public static string UnitRoadMaxID = 19999.ToString();                                                                  //地图MaxID
    public static string UnitPropMaxID = 29999.ToString();                                                                  //组合体MaxID
    public static string RoadDetailMaxID = 39999.ToString();                                                                //地图描述MaxID
    public static string PropDetailMaxID = 49999.ToString();                                                                //组合体描述MaxID

    #endregion

    #region 保存文档子文件节点名
    public static string LevelIDParent = "LevelIDParent";                                                                   //LevelID节点
    public static string RoadIDParent = "RoadIDParent";                                                                     //RoadID节点
    /// <summary>
    /// Name of the scene root that SaveJson_Node and SaveJson_Node_UnSafe look up with
    /// GameObject.Find. If no active object has this name, both return without touching the
    /// dictionary.
    /// </summary>
    public static string UnitRoadParent = "UnitRoadParent";                                                                 //UnitRoad节点
    /// <summary>
    /// Prefix that marks a child of PropItem as a group node in GetData_WithGroup. It is matched
    /// against the text before the first '_' or the first space. It is also used to build the name
    /// "Group_" + key in the keyed overload.
    /// </summary>
    private static string UnitRoadGroupName = "Group";
    #endregion

    #region 文档路径
    /// <summary>
    /// Save targets are paths relative to Application.dataPath, with the .txt extension, passed to
    /// SaveJsonBaseData. Each names the same file that the matching load path below reaches through
    /// Resources.Load, because that path is relative to the Resources folder and leaves out the
    /// extension.
    /// </summary>
    private const string LevelID_Path = "/Resources/Data/Json/LevelID.txt";
    private const string RoadID_Path = "/Resources/Data/Json/RoadID.txt";
    private const string UnitRoad_Path = "/Resources/Data/Json/UnitRoad.txt";
    private const string Unit_Path = "/Resources/Data/Json/UnitPath.txt";
    private const string Unit_PathDes = "/Resources/Data/Json/UnitPathDes.txt";
    private const string UnitRobot_Path = "/Resources/Data/Json/UnitRobot.txt";
    private const string TaskID_Path = "/Resources/Data/Json/TaskID.txt";
    private const string LoadTip_Path = "/Resources/Data/Json/LoadTip.txt";
    private const string TextClass_Path = "/Resources/Data/Json/TextClass.txt";
    private const string RouteID_Path = "/Resources/Data/Json/RouteID.txt";
    private const string BulletID_Path = "/Resources/Data/Json/BulletID.txt";
    public const string MainRoad_Path = "/Resources/Data/Json/MainRoad.txt";
    private const string RebornID_Path = "/Resources/Data/Json/RebornID.txt";
    private const string PropGroup_Path = "/Resources/Data/Json/PropGroup.txt";
    private const string LightMap_EditorPath = "/Resources/Data/Json/LightMapEditor.txt";
    private const string Material_EditorPath = "/Resources/Data/Json/MaterialEditor.txt";
    private const string WayPointID_Path = "/Resources/Data/Json/WayPointID.txt";
    private const string WayPointGroupID_Path = "/Resources/Data/Json/WayPointGroupID.txt";
    /// <summary>
    /// Load paths for Resources.Load. They are relative to a Resources folder and carry no file
    /// extension, as Resources.Load requires.
    /// </summary>
    private const string LevelID_MobilePath = "Data/Json/LevelID";
    private const string RoadID_MobilePath = "Data/Json/RoadID";
    private const string UnitRoad_MobilePath = "Data/Json/UnitRoad";
    private const string Unit_MobilePath = "Data/Json/UnitPath";
    private const string UnitPathDes_MobilePath = "Data/Json/UnitPathDes";
    private const string UnitRobot_MobilePath = "Data/Json/UnitRobot";
    private const string TaskID_MobilePath = "Data/Json/TaskID";
    private const string LoadTip_MobilePath = "Data/Json/LoadTip";
    private const string TextClass_MobilePath = "Data/Json/TextClass";
    private const string RouteID_MobilePath = "Data/Json/RouteID";
    private const string BulletID_MobilePath = "Data/Json/BulletID";
    public const string MainRoad_MobilePath = "Data/Json/MainRoad";
    private const string RebornID_MobilePath = "Data/Json/RebornID";
    private const string PropGroup_MobilePath = "Data/Json/PropGroup";
    private const string LightMap_EditorMobilePath = "Data/Json/LightMapEditor";
    private const string Material_EditorMobilePath = "Data/Json/MaterialEditor";
    private const string WayPointID_MobilePath = "Data/Json/WayPointID";
    private const string WayPointGroupID_MobilePath = "Data/Json/WayPointGroupID";
    #endregion

    #region Const Field

    public const string Parent = "Parent";
    public const string LevelIDName = "LevelID";
    public const string RoadIDName = "RoadID";
    public const string UnitRoadName = "UnitRoad";
        
    /// <summary>
    /// Child names looked up under the UnitRoadParent root. SaveJson_Node reads only the first
    /// child of RoadItem, but every direct child and every group of PropItem.
    /// </summary>
    public const string PrefabPropItem = "PropItem";                                                                           //组合体物体集合
    public const string PrefabRoadItem = "RoadItem";                                                                          //地图物体集合
    public const string PrefabNodeEndPoint = "Point/EndPoint";                                                                      //EndPnt

    #endregion

    #region Func

    #region 载入
    //LevelID
    public static Dictionary<string, LevelIDData> LoadJson_LevelID()
    {
        // Returns null when the asset is missing or empty, so callers must check. Entries come
        // from jdman[0], the first member of the root JSON object, so reading back what SaveJson
        // wrote relies on the entry list being the first member the manager serializes. A repeated
        // ID makes IDM.Add throw ArgumentException.
        LitJson.JsonData jdman = LoadJsonBaseData(LevelID_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, LevelIDData> IDM = new Dictionary<string, LevelIDData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new LevelID();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.Grammar = jd["Grammar"].ToString();
            Data.Data.Des = jd["Des"].ToString();
            Data.Data.InRandom = jd["InRandom"].ToString();
            LitJson.JsonData tmp = new LitJson.JsonData();
            Data.Data.SkyID = tmp.ValueStr(jd["SkyID"]);
            Data.Data.CutNums = tmp.ValueStr(jd["CutNums"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Rebuilds a LevelIDManager from the dictionary and overwrites the file that LoadJson_LevelID
    /// reads, through Application.dataPath + LevelID_Path.
    /// </summary>
    public static void SaveJson(Dictionary<string, LevelIDData> IDM)
    {
        var tmp = new LevelIDManager();
        // Keys sort as strings, not numbers: "10", "2", "9" are written in that order. Only IDs
        // with the same number of digits come out in numeric order.
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();                                                                                             //排序（相当重要）
        foreach (var item in keys)
        {
            var LevelTmp = new LevelID();
            LevelTmp.ID = item;
            LevelTmp.Data.Grammar = IDM[item].Grammar;
            LevelTmp.Data.Des = IDM[item].Des;
            LevelTmp.Data.InRandom = IDM[item].InRandom;
            LevelTmp.Data.SkyID = IDM[item].SkyID;
            LevelTmp.Data.CutNums = IDM[item].CutNums;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), LevelID_Path);
    }

    /// <summary>
    /// Adds one entry with ID max+1, copying every field of the entry at the highest numeric key.
    /// For example, keys "1", "2", "7" give the new key "8" copied from "7". The dictionary must
    /// already hold the key max.ToString(), or the lookup throws KeyNotFoundException. An empty
    /// dictionary gives max 0 and looks up "0", and a key written as "07" parses to 7 but is not
    /// found as "7".
    /// </summary>
    public static void AddJson(ref Dictionary<string, LevelIDData> IDM)
    {
        var tmp = new LevelID();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        tmp.Data.Grammar = IDM[max.ToString()].Grammar;
        tmp.Data.Des = IDM[max.ToString()].Des;
        tmp.Data.InRandom = IDM[max.ToString()].InRandom;
        tmp.Data.SkyID = IDM[max.ToString()].SkyID;
        tmp.Data.CutNums = IDM[max.ToString()].CutNums;
        IDM.Add(tmp.ID, tmp.Data);
    }

    //地图组的生成
    public static Dictionary<string, RoadGroup> LoadJson_RoadGroup(Dictionary<string, RoadIDData> RoadIDManager)                                    //地图ID表
    {
        // Inverts the RoadID table into a map from group ID to a list of road IDs, where Group is
        // a '*'-separated list. For example, road "101" with Group "3*5" and road "102" with Group
        // "5" give "3": [101] and "5": [101, 102]. Road IDs land in each list in the order the
        // RoadID dictionary enumerates them.
        Dictionary<string, RoadGroup> data = new Dictionary<string, RoadGroup>();
        foreach (var item in RoadIDManager)
        {
            List<string> group = new List<string>(item.Value.Group.Split('*'));
            foreach (var item2 in group)
            {
                // A "0" entry is skipped, so it never becomes a group. A group ID repeated within
                // one road's string adds that road twice to the same group.
                if (item2.Equals("0")) { continue; }
                if (!data.ContainsKey(item2))
                {
                    data.Add(item2, new RoadGroup());
                    data[item2].Data.Add(item.Key);
                }
                else
                {
                    data[item2].Data.Add(item.Key);
                }
            }
        }
        return data;
    }

    //地图链的生成
    public static Dictionary<string, List<string>> LoadJson_RoadChain(Dictionary<string, RoadIDData> RoadIDManager)                                  //地图ID表
    {
        // Builds one concrete chain for every road from its Chain string. '|' separates steps and
        // '*' separates alternatives within a step. Each call makes fresh random picks, so two
        // calls can return different chains for the same table.
        Dictionary<string, List<string>> Link = new Dictionary<string, List<string>>();

        foreach (var item in RoadIDManager)
        {
            List<string> r = new List<string>();
            List<string> Chain = new List<string>(item.Value.Chain.Split('|'));
            // Holds the last alternative picked for this road. It resets for each road and changes
            // only at steps that have alternatives, so a single-valued step in between does not
            // clear it.
            string tmp = string.Empty;
            foreach (var item2 in Chain)
            {
                List<string> Child = new List<string>(item2.Split('*'));
                // Trace for Chain "1|2*3|3*4": step "1" is added as is. Step "2*3" picks from [2,
                // 3], say 3. Step "3*4" then drops 3 from its options and can only pick 4, giving
                // [1, 3, 4].
                if (Child.Count > 1)
                {
                    List<string> options = new List<string>();
                    foreach (var item3 in Child)
                    {
                        if (!item3.Equals(tmp))
                        {
                            options.Add(item3);
                        }
                    }
                    // The upper bound is options.Count, so options must keep at least one entry
                    // after the previous pick is removed.
                    tmp = options[RandomHelper.GetRandom(0,options.Count)];
                    r.Add(tmp);
                }
                else
                {
                    // A step without '*' is kept verbatim. An empty Chain splits into one empty
                    // step, so that road's list holds a single empty string.
                    r.Add(Child[0]);
                }
            }

            Link.Add(item.Key, r);
        }
        return Link;
    }

    //RoadID
    public static Dictionary<string, RoadIDData> LoadJson_RoadID(string path = RoadID_MobilePath)
    {
        // Follows the same layout as LoadJson_LevelID. The path parameter lets callers read
        // another Resources asset in the same format, and SaveJson takes a matching file path.
        LitJson.JsonData jdman = LoadJsonBaseData(path);
        if (jdman == null) return null;
        Dictionary<string, RoadIDData> IDM = new Dictionary<string, RoadIDData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new RoadID();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.Diff = jd["Diff"].ToString();
            Data.Data.Style = jd["Style"].ToString();
            Data.Data.Task = jd["Task"].ToString();
            Data.Data.TaskCount = jd["TaskCount"].ToString();
            Data.Data.Env = jd["Env"].ToString();
            Data.Data.Mode = jd["Mode"].ToString();
            Data.Data.Des = jd["Des"].ToString();
            Data.Data.DList = jd["DList"].ToString();
            Data.Data.Group = jd["Group"].ToString();
            // A null Chain is stored as an empty string, because LoadJson_RoadChain calls Split on
            // this value.
            if(jd["Chain"] == null)
            {
                Data.Data.Chain = string.Empty;
            }
            else
            {
                Data.Data.Chain = jd["Chain"].ToString();
            }
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// path is relative to Application.dataPath and includes the extension, unlike the
    /// Resources-style path that LoadJson_RoadID takes.
    /// </summary>
    public static void SaveJson(Dictionary<string, RoadIDData> IDM,string path = RoadID_Path)
    {
        var tmp = new RoadIDManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();                                                                                                 //排序（相当重要）
        foreach (var item in keys)
        {
            var LevelTmp = new RoadID();
            LevelTmp.ID = item;
            LevelTmp.Data.Diff = IDM[item].Diff;
            LevelTmp.Data.Style = IDM[item].Style;
            LevelTmp.Data.Task = IDM[item].Task;
            LevelTmp.Data.TaskCount = IDM[item].TaskCount;
            LevelTmp.Data.Env = IDM[item].Env;
            LevelTmp.Data.Mode = IDM[item].Mode;
            LevelTmp.Data.Des = IDM[item].Des;
            LevelTmp.Data.DList = IDM[item].DList;
            LevelTmp.Data.Group = IDM[item].Group;
            LevelTmp.Data.Chain = IDM[item].Chain;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), path);
    }

    /// <summary>
    /// Copies all ten fields of the highest-keyed road into ID max+1. The same preconditions as the
    /// LevelID overload apply, including the "0" lookup on an empty dictionary.
    /// </summary>
    public static void AddJson(ref Dictionary<string, RoadIDData> IDM)
    {
        var tmp = new RoadID();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        string stmax = max.ToString();
        tmp.ID = (max + 1).ToString();
        tmp.Data.Diff = IDM[stmax].Diff;
        tmp.Data.Style = IDM[stmax].Style;
        tmp.Data.Task = IDM[stmax].Task;
        tmp.Data.TaskCount = IDM[stmax].TaskCount;
        tmp.Data.Env = IDM[stmax].Env;
        tmp.Data.Mode = IDM[stmax].Mode;
        tmp.Data.Des = IDM[stmax].Des;
        tmp.Data.DList = IDM[stmax].DList;
        tmp.Data.Group = IDM[stmax].Group;
        tmp.Data.Chain = IDM[stmax].Chain;
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region UnitInfo
    /// <summary>
    /// Reads unit layouts. Each entry has a flat Data list of items and an optional DataGroup list
    /// of named groups, each holding its own items. Style, Lock and each item's BaseData fall back
    /// to "0" when the JSON value is null, while CID and DMatrix are required.
    /// </summary>
    public static Dictionary<string, UnitInfoDetail> LoadJson_UnitRoad(string path = UnitRoad_MobilePath)
    {
        LitJson.JsonData jdman = LoadJsonBaseData(path);
        if (jdman == null) return null;
        Dictionary<string, UnitInfoDetail> IDM = new Dictionary<string, UnitInfoDetail>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new UnitInfo();
            Data.ID = jdman[0][count]["ID"].ToString();
            Data.Detail.Des = jdman[0][count]["Detail"]["Des"].ToString();

            if (jdman[0][count]["Detail"]["Style"] == null)
                Data.Detail.Style = "0";
            else
                Data.Detail.Style = jdman[0][count]["Detail"]["Style"].ToString();

            if (jdman[0][count]["Detail"]["Lock"] == null)
                Data.Detail.Lock = "0";
            else
                Data.Detail.Lock = jdman[0][count]["Detail"]["Lock"].ToString();

            // Data must be present: its Count is read without the null check that DataGroup gets
            // below.
            var jd = jdman[0][count]["Detail"]["Data"];
            for (int i = 0; i < jd.Count; i++)
            {
                var detail = new UnitInfoData();
                detail.CID = jd[i]["CID"].ToString();
                if (jd[i]["BaseData"] == null)
                    detail.BaseData = "0";
                else
                    detail.BaseData = jd[i]["BaseData"].ToString();
                detail.DMatrix = jd[i]["DMatrix"].ToString();
                Data.Detail.Data.Add(detail);
            }


            // DataGroup and each group's Data are optional. When absent, the entry keeps whatever
            // lists UnitInfoDetail and UnitInfoDataGroup start with.
            var jdG = jdman[0][count]["Detail"]["DataGroup"];
            if (jdG != null)
                for (int i = 0; i < jdG.Count; i++)
                {
                    var Group = new UnitInfoDataGroup();
                    Group.GroupName = jdG[i]["GroupName"].ToString();
                    Group.GroupMatrix = jdG[i]["GroupMatrix"].ToString();
                    var jdgg = jdG[i]["Data"];
                    if (jdgg != null)
                        for (int j = 0; j < jdgg.Count; j++)
                        {
                            var GroupData = new UnitInfoData();
                            GroupData.CID = jdgg[j]["CID"].ToString();
                            if (jdgg[j]["BaseData"] == null)
                                GroupData.BaseData = "0";
                            else
                                GroupData.BaseData = jdgg[j]["BaseData"].ToString();
                            GroupData.DMatrix = jdgg[j]["DMatrix"].ToString();
                            Group.Data.Add(GroupData);
                        }
                    Data.Detail.DataGroup.Add(Group);
                }

            IDM.Add(Data.ID, Data.Detail);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Builds fresh UnitInfo, UnitInfoData and UnitInfoDataGroup objects for every entry, in
    /// string-sorted key order. The serialized tree therefore holds its own objects, not the
    /// dictionary's.
    /// </summary>
    public static void SaveJson(Dictionary<string, UnitInfoDetail> IDM, string path = UnitRoad_Path)
    {
        var tmp = new UnitInfoManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();
        foreach (var item in keys)
        {
            var LevelTmp = new UnitInfo();
            LevelTmp.ID = item;
            LevelTmp.Detail.Des = IDM[item].Des;
            LevelTmp.Detail.Style = IDM[item].Style;
            LevelTmp.Detail.Lock = IDM[item].Lock;
            foreach (var tt in IDM[item].Data)
            {
                var detail = new UnitInfoData();
                detail.CID = tt.CID;
                detail.DMatrix = tt.DMatrix;
                detail.BaseData = tt.BaseData;
                LevelTmp.Detail.Data.Add(detail);
            }
            foreach (var gg in IDM[item].DataGroup)
            {
                var Group = new UnitInfoDataGroup();
                Group.GroupName = gg.GroupName;
                Group.GroupMatrix = gg.GroupMatrix;
                foreach (var xx in gg.Data)
                {
                    var GroupData = new UnitInfoData();
                    GroupData.CID = xx.CID;
                    GroupData.DMatrix = xx.DMatrix;
                    GroupData.BaseData = xx.BaseData;
                    Group.Data.Add(GroupData);
                }
                LevelTmp.Detail.DataGroup.Add(Group);
            }
            tmp.ManagerList.Add(LevelTmp);
        }

        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), path);
    }

    /// <summary>
    /// Type 0 takes the highest key not sorting above UnitRoadMaxID, and any other value takes the
    /// highest not above UnitPropMaxID; the new entry gets ID max+1. For example, with keys
    /// "10001", "10002" and "20001", Type 0 skips "20001" and adds "10003", while Type 1 takes
    /// "20001" and adds "20002".
    /// </summary>
    public static void AddJson(ref Dictionary<string, UnitInfoDetail> IDM, int Type)
    {
        var tmp = new UnitInfo();
        string max = (Type == 0)?UnitRoadMaxID:UnitPropMaxID;
        int maxID = GetMaxKey(new List<string>(IDM.Keys), max);
        string mainID = maxID.ToString();
        tmp.ID = (maxID + 1).ToString();
        // Data and DataGroup are assigned by reference, so the new entry shares these List objects
        // with its template entry. Adding or removing items through one entry shows in the other
        // until SaveJson_Node assigns new lists to one of them.
        tmp.Detail.Data = IDM[mainID].Data;
        tmp.Detail.DataGroup = IDM[mainID].DataGroup;
        tmp.Detail.Des = IDM[mainID].Des;
        tmp.Detail.Style = IDM[mainID].Style;
        tmp.Detail.Lock = IDM[mainID].Lock;
        IDM.Add(tmp.ID, tmp.Detail);
    }

    //通过节点保存物体
    public static void SaveJson_Node(string key, ref Dictionary<string, UnitInfoDetail> IDM)
    {
        // Replaces the layout of entry key with what is currently in the scene. RoadItem
        // contributes its first child, while PropItem contributes its direct numbered children
        // plus any Group nodes with their children. When anything is captured, key must already be
        // in IDM, or the assignment throws KeyNotFoundException.
        GameObject Road = GameObject.Find(UnitRoadParent);
        if (Road == null)
        {
            return;
        }
        UnitInfoDetail uid = new UnitInfoDetail();

        var Item = Road.transform.Find(PrefabRoadItem);
        if (Item != null)
        {
            GetSingleData(Item, ref uid.Data);
        }
        var Item2 = Road.transform.Find(PrefabPropItem);
        if (Item2 != null)
        {
            GetData_WithGroup(Item2, ref uid.Data, ref uid.DataGroup);
        }

        // Nothing is written unless at least one plain item was captured. A scene holding only
        // Group nodes therefore leaves both Data and DataGroup of the entry unchanged, and
        // DataGroup is never replaced on its own.
        if (uid.Data.Count > 0)
        {
            IDM[key].Data = uid.Data;
            IDM[key].DataGroup = uid.DataGroup;
        }
    }
    /// <summary>
    /// 危险
    /// </summary>
    /// <param name="key"></param>
    /// <param name="IDM"></param>
    public static void SaveJson_Node_UnSafe(string key, ref Dictionary<string, UnitInfoDetail> IDM)
    {
        // Works like SaveJson_Node, but reads every direct child of both RoadItem and PropItem
        // with world position and rotation through GetData. Children named as groups fail the ID
        // parse and are skipped. The entry's DataGroup is left as it was, so a previously stored
        // group stays beside the newly captured flat list.
        GameObject Road = GameObject.Find(UnitRoadParent);
        if (Road == null)
        {
            return;
        }
        UnitInfoDetail uid = new UnitInfoDetail();

        var Item = Road.transform.Find(PrefabRoadItem);
        if (Item != null)
        {
            GetData(Item, ref uid.Data);
        }
        var Item2 = Road.transform.Find(PrefabPropItem);
        if (Item2 != null)
        {
            GetData(Item2, ref uid.Data);
        }
        if (uid.Data.Count > 0)
        {
            IDM[key].Data = uid.Data;
        }
    }

    #endregion

    #region 单位路径
    //UnitPath
    public static Dictionary<string, UnitPathData> LoadJson_UnitPath()
    {
        // Reads the unit path table. Path is the value that GetSearchID later reduces to its last
        // '/' segment for name lookups.
        LitJson.JsonData jdman = LoadJsonBaseData(Unit_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, UnitPathData> IDM = new Dictionary<string, UnitPathData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new UnitPath();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.Path = jd["Path"].ToString();
            Data.Data.Type = jd["Type"].ToString();
            Data.Data.CType = jd["CType"].ToString();
            Data.Data.Use = jd["Use"].ToString();
            Data.Data.Amo = jd["Amo"].ToString();
            LitJson.JsonData tmp = new LitJson.JsonData();
            Data.Data.Consumption = tmp.ValueStr(jd["Consumption"]);
            Data.Data.Des = tmp.ValueStr(jd["Des"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    public static void SaveJson(Dictionary<string, UnitPathData> IDM)
    {
        var tmp = new UnitPathManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();
        foreach (var item in keys)
        {
            var LevelTmp = new UnitPath();
            LevelTmp.ID = item;
            LevelTmp.Data.Path = IDM[item].Path;
            LevelTmp.Data.Type = IDM[item].Type;
            LevelTmp.Data.CType = IDM[item].CType;
            LevelTmp.Data.Use = IDM[item].Use;
            LevelTmp.Data.Amo = IDM[item].Amo;
            LevelTmp.Data.Consumption = IDM[item].Consumption;
            LevelTmp.Data.Des = IDM[item].Des;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), Unit_Path);
    }

    /// <summary>
    /// Type 0 caps the search at RoadDetailMaxID and any other value at PropDetailMaxID, as in the
    /// unit-layout overload. The new entry copies all seven fields of the entry found.
    /// </summary>
    public static void AddJson(ref Dictionary<string, UnitPathData> IDM, int Type = 0)
    {
        var tmp = new UnitPath();
        string max = (Type == 0) ? RoadDetailMaxID : PropDetailMaxID;
        int maxID = GetMaxKey(new List<string>(IDM.Keys), max);
        string mainID = maxID.ToString();
        tmp.ID = (maxID + 1).ToString();
        tmp.Data.Path = IDM[mainID].Path;
        tmp.Data.Type = IDM[mainID].Type;
        tmp.Data.CType = IDM[mainID].CType;
        tmp.Data.Use = IDM[mainID].Use;
        tmp.Data.Amo = IDM[mainID].Amo;
        tmp.Data.Consumption = IDM[mainID].Consumption;
        tmp.Data.Des = IDM[mainID].Des;
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region Unit描述文字
    //UnitPathDes
    public static Dictionary<string, UnitPathData> LoadJson_UnitPathDes()
    {
        // Reads only Des for each entry into UnitPathData objects, so their other fields stay at
        // whatever UnitPathData starts with. SaveJsonDes writes this same single field back.
        LitJson.JsonData jdman = LoadJsonBaseData(UnitPathDes_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, UnitPathData> IDM = new Dictionary<string, UnitPathData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new UnitPath();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            LitJson.JsonData tmp = new LitJson.JsonData();
            Data.Data.Des = tmp.ValueStr(jd["Des"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Writes to the UnitPathDes file, not the UnitPath one, in string-sorted key order and with
    /// only the Des field.
    /// </summary>
    public static void SaveJsonDes(Dictionary<string, UnitPathData> IDM)
    {
        var tmp = new UnitPathManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();
        foreach (var item in keys)
        {
            var LevelTmp = new UnitPath();
            LevelTmp.ID = item;
            LevelTmp.Data.Des = IDM[item].Des;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), Unit_PathDes);
    }

    /// <summary>
    /// Adds NewID using the Des of entry "30001", which must exist, or the lookup throws. A NewID
    /// already in IDM makes Add throw ArgumentException.
    /// </summary>
    public static void AddJsonDes(ref Dictionary<string, UnitPathData> IDM, int NewID)
    {
        var tmp = new UnitPath();
        tmp.ID = NewID.ToString();
        tmp.Data.Des = IDM[30001.ToString()].Des;
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region RobotAI
    /// <summary>
    /// Parses each robot's Action string into RobotAction items: '|' separates actions and ':'
    /// separates type from parameter. For example, "1:30|3:1" gives (1, 30) and (3, 1). Text after
    /// a second ':' is dropped. Every segment needs a ':', or Final[1] throws
    /// ArgumentOutOfRangeException, and an empty Action splits into one such segment.
    /// RobotDataCheck rejects these cases, so running it first avoids the exception.
    /// </summary>
    public static Dictionary<string, List<RobotAction>> LoadJson_RobotAction(Dictionary<string, RobotAIData> data)
    {
        Dictionary<string, List<RobotAction>> Collect = new Dictionary<string, List<RobotAction>>();
        foreach (var item in data)
        {
            var action = item.Value.Action;
            List<RobotAction> acStatic = new List<RobotAction>();
            Collect.Add(item.Key, acStatic);

            List<string> Child = new List<string>(action.Split('|'));
            foreach (var item2 in Child)
            {
                List<string> Final = new List<string>(item2.Split(':'));
                RobotAction ra = new RobotAction();
                ra.Type = Final[0];
                ra.Parameter = Final[1];
                Collect[item.Key].Add(ra);
            }
        }
        return Collect;
    }

    //RobotAI
    public static Dictionary<string, RobotAIData> LoadJson_RobotAI()
    {
        // Reads the robot table, keeping only Action per ID, in the format that
        // LoadJson_RobotAction and RobotDataCheck parse.
        LitJson.JsonData jdman = LoadJsonBaseData(UnitRobot_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, RobotAIData> IDM = new Dictionary<string, RobotAIData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new RobotAI();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.Action = jd["Action"].ToString();
            IDM.Add(Data.ID, Data.Data);                            //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    public static void SaveJson(Dictionary<string, RobotAIData> IDM)
    {
        var tmp = new RobotAIManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();    //排序（相当重要）
        foreach (var item in keys)
        {
            var LevelTmp = new RobotAI();
            LevelTmp.ID = item;
            LevelTmp.Data.Action = IDM[item].Action;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), UnitRobot_Path);
    }

    /// <summary>
    /// When the highest key is 0, as for an empty dictionary, the new entry "1" gets an empty
    /// Action instead of a copy, so this overload also works on an empty table. An empty Action
    /// fails RobotDataCheck until it is filled in.
    /// </summary>
    public static void AddJson(ref Dictionary<string, RobotAIData> IDM)
    {
        var tmp = new RobotAI();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        if (max == 0)
        {
            tmp.Data.Action = string.Empty;
        }
        else
        {
            tmp.Data.Action = IDM[max.ToString()].Action;
        }
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region TaskID

    //TaskID
    public static Dictionary<string, TaskIDData> LoadJson_TaskID()
    {
        // Every field except Des is read with ToString, so each must be present and non-null in
        // every entry for the load to finish.
        LitJson.JsonData jdman = LoadJsonBaseData(TaskID_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, TaskIDData> IDM = new Dictionary<string, TaskIDData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new TaskID();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.TaskStyle = jd["TaskStyle"].ToString();
            Data.Data.TaskCount = jd["TaskCount"].ToString();
            Data.Data.UseCompound = jd["UseCompound"].ToString();
            Data.Data.CompoundStyle = jd["CompoundStyle"].ToString();
            Data.Data.CompoundCount = jd["CompoundCount"].ToString();
            Data.Data.UseMany = jd["UseMany"].ToString();
            Data.Data.ManyStyle = jd["ManyStyle"].ToString();
            Data.Data.ManyCount = jd["ManyCount"].ToString();
            LitJson.JsonData tmp = new LitJson.JsonData();
            Data.Data.Des = tmp.ValueStr(jd["Des"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    public static void SaveJson(Dictionary<string, TaskIDData> IDM)
    {
        var tmp = new TaskIDManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();
        foreach (var item in keys)
        {
            var LevelTmp = new TaskID();
            LevelTmp.ID = item;
            LevelTmp.Data.TaskStyle = IDM[item].TaskStyle;
            LevelTmp.Data.TaskCount = IDM[item].TaskCount;
            LevelTmp.Data.UseCompound = IDM[item].UseCompound;
            LevelTmp.Data.CompoundStyle = IDM[item].CompoundStyle;
            LevelTmp.Data.CompoundCount = IDM[item].CompoundCount;
            LevelTmp.Data.UseMany = IDM[item].UseMany;
            LevelTmp.Data.ManyStyle = IDM[item].ManyStyle;
            LevelTmp.Data.ManyCount = IDM[item].ManyCount;
            LevelTmp.Data.Des = IDM[item].Des;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), TaskID_Path);
    }

    /// <summary>
    /// Copies the nine task fields of the highest-keyed entry into ID max+1. An empty dictionary
    /// looks up "0" and throws unless such a key exists.
    /// </summary>
    public static void AddJson(ref Dictionary<string, TaskIDData> IDM)
    {
        var tmp = new TaskID();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        tmp.Data.TaskStyle = IDM[max.ToString()].TaskStyle;
        tmp.Data.TaskCount = IDM[max.ToString()].TaskCount;
        tmp.Data.UseCompound = IDM[max.ToString()].UseCompound;
        tmp.Data.CompoundStyle = IDM[max.ToString()].CompoundStyle;
        tmp.Data.CompoundCount = IDM[max.ToString()].CompoundCount;
        tmp.Data.UseMany = IDM[max.ToString()].UseMany;
        tmp.Data.ManyStyle = IDM[max.ToString()].ManyStyle;
        tmp.Data.ManyCount = IDM[max.ToString()].ManyCount;
        tmp.Data.Des = IDM[max.ToString()].Des;
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region LoadTip
    /// <summary>
    /// Reads the LoadTip table as a map from ID to Tip. Tip is read with ToString, so it must be
    /// present in every entry.
    /// </summary>
    public static Dictionary<string, LoadTipData> LoadJson_LoadTip()
    {
        LitJson.JsonData jdman = LoadJsonBaseData(LoadTip_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, LoadTipData> IDM = new Dictionary<string, LoadTipData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new LoadTipID();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.Tip = jd["Tip"].ToString();
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Returns only the IDs. LoadJson_LoadTip returns null for a missing or empty asset, and
    /// reading Keys on null throws, so the asset must exist and hold entries.
    /// </summary>
    public static List<string> LoadJson_LoadTipList()
    {
        var dicTip = LoadJson_LoadTip();
        return new List<string>(dicTip.Keys);
    }

    /// <summary>
    /// Unlike most SaveJson overloads, this one sorts keys as integers, so "2" is written before
    /// "10". Every key must parse with int.Parse. It must also have no leading zeros or sign,
    /// because the entry is looked up again by item.ToString().
    /// </summary>
    public static void SaveJson(Dictionary<string, LoadTipData> IDM)
    {
        var tmp = new LoadTipManager();
        List<string> keys = new List<string>(IDM.Keys);
        List<int> keysInt = GetIntList(keys);
        keysInt.Sort();
        foreach (var item in keysInt)
        {
            var LevelTmp = new LoadTipID();
            LevelTmp.ID = item.ToString();
            LevelTmp.Data.Tip = IDM[item.ToString()].Tip;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), LoadTip_Path);
    }

    /// <summary>
    /// int.Parse throws FormatException on a non-numeric key and OverflowException beyond the int
    /// range. No key is skipped.
    /// </summary>
    static List<int> GetIntList(List<string> str)
    {
        List<int> trans = new List<int>();
        foreach (var item in str)
        {
            trans.Add(int.Parse(item));
        }
        return trans;
    }

    /// <summary>
    /// Uses the same empty-table handling as the RobotAI overload: max 0 gives ID "1" with an empty
    /// Tip.
    /// </summary>
    public static void AddJson(ref Dictionary<string, LoadTipData> IDM)
    {
        var tmp = new LoadTipID();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        if (max == 0)
        {
            tmp.Data.Tip = string.Empty;
        }
        else
        {
            tmp.Data.Tip = IDM[max.ToString()].Tip;
        }
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region TextClass
    public static Dictionary<string, TextClass> LoadJson_TextClass()
    {
        Dictionary<string, TextClass> IDM = new Dictionary<string, TextClass>();
        
        return IDM;
    }

    static void DicFunc(System.Collections.IDictionary dic)
    { }

    /// <summary>
    /// Writes entries in the dictionary's enumeration order without sorting. The key becomes name,
    /// and the value's ListData list is passed by reference.
    /// </summary>
    public static void SaveJson(Dictionary<string, TextClass> IDM)
    {
        var tmp = new TextClassManager();
        foreach (var item in IDM)
        {
            var LevelTmp = new TextClass();
            LevelTmp.name = item.Key;
            LevelTmp.ListData = item.Value.ListData;
            tmp.ManagetList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), TextClass_Path);
    }
    #endregion

    #region RebornID

    /// <summary>
    /// Reads Des and Grammar for each ID through ValueStr. The dictionary is keyed by the ID
    /// string, as in the other loaders.
    /// </summary>
    public static Dictionary<string, RebornIDData> LoadJson_RebornID()
    {
        LitJson.JsonData jdman = LoadJsonBaseData(RebornID_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, RebornIDData> IDM = new Dictionary<string, RebornIDData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new RebornID();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            LitJson.JsonData tmp = new LitJson.JsonData();
            Data.Data.Des = tmp.ValueStr(jd["Des"]);
            Data.Data.Grammar = tmp.ValueStr(jd["Grammar"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    public static void SaveJson(Dictionary<string, RebornIDData> IDM)
    {
        var tmp = new RebornIDManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();    //排序（相当重要）
        foreach (var item in keys)
        {
            var LevelTmp = new RebornID();
            LevelTmp.ID = item;
            LevelTmp.Data.Grammar = IDM[item].Grammar;
            LevelTmp.Data.Des = IDM[item].Des;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), RebornID_Path);
    }

    /// <summary>
    /// Copies Grammar and Des from the highest key into max+1. As in the other overloads, an empty
    /// dictionary looks up "0".
    /// </summary>
    public static void AddJson(ref Dictionary<string, RebornIDData> IDM)
    {
        var tmp = new RebornID();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        tmp.Data.Grammar = IDM[max.ToString()].Grammar;
        tmp.Data.Des = IDM[max.ToString()].Des;
        IDM.Add(tmp.ID, tmp.Data);
    }
    #endregion

    #region LightMap

    /// <summary>
    /// Reads all eight fields through ValueStr on one JsonData instance, TmpJ, which is created
    /// once before the loop and serves only as the receiver for those calls.
    /// </summary>
    public static Dictionary<string, LightMapEditorData> LoadJson_LightMap()
    {
        LitJson.JsonData jdman = LoadJsonBaseData(LightMap_EditorMobilePath);
        if (jdman == null) return null;
        Dictionary<string, LightMapEditorData> IDM = new Dictionary<string, LightMapEditorData>();

        var TmpJ = new LitJson.JsonData();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new LightMapEditor();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.LightScenePath = TmpJ.ValueStr(jd["LightScenePath"]);
            Data.Data.LightSceneName = TmpJ.ValueStr(jd["LightSceneName"]);
            Data.Data.LightPrefabPath = TmpJ.ValueStr(jd["LightPrefabPath"]);
            Data.Data.LightPrefabName = TmpJ.ValueStr(jd["LightPrefabName"]);
            Data.Data.RoadPrefabPath = TmpJ.ValueStr(jd["RoadPrefabPath"]);
            Data.Data.Lock = TmpJ.ValueStr(jd["Lock"]);
            Data.Data.Des = TmpJ.ValueStr(jd["Des"]);
            Data.Data.Enum = TmpJ.ValueStr(jd["Enum"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Copies all eight lightmap fields of the highest-keyed entry into ID max+1.
    /// </summary>
    public static void AddJson(ref Dictionary<string, LightMapEditorData> IDM)
    {
        var tmp = new LightMapEditor();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        tmp.Data.LightScenePath = IDM[max.ToString()].LightScenePath;
        tmp.Data.LightSceneName = IDM[max.ToString()].LightSceneName;
        tmp.Data.LightPrefabPath = IDM[max.ToString()].LightPrefabPath;
        tmp.Data.LightPrefabName = IDM[max.ToString()].LightPrefabName;
        tmp.Data.RoadPrefabPath = IDM[max.ToString()].RoadPrefabPath;
        tmp.Data.Lock = IDM[max.ToString()].Lock;
        tmp.Data.Des = IDM[max.ToString()].Des;
        tmp.Data.Enum = IDM[max.ToString()].Enum;
        IDM.Add(tmp.ID, tmp.Data);
    }

    /// <summary>
    /// Writes entries in dictionary enumeration order rather than sorted key order, as the Material
    /// overload does too.
    /// </summary>
    public static void SaveJson(Dictionary<string, LightMapEditorData> IDM)
    {
        var tmpManager = new LightMapEditorManager();
        foreach (var item in IDM)
        {
            var tmp = new LightMapEditor();
            tmp.ID = item.Key;
            tmp.Data.LightScenePath = item.Value.LightScenePath;
            tmp.Data.LightSceneName = item.Value.LightSceneName;
            tmp.Data.LightPrefabPath = item.Value.LightPrefabPath;
            tmp.Data.LightPrefabName = item.Value.LightPrefabName;
            tmp.Data.RoadPrefabPath = item.Value.RoadPrefabPath;
            tmp.Data.Lock = item.Value.Lock;
            tmp.Data.Des = item.Value.Des;
            tmp.Data.Enum = item.Value.Enum;
            tmpManager.ManagerList.Add(tmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmpManager), LightMap_EditorPath);
    }
    #endregion

    #region Material

    /// <summary>
    /// Follows the same pattern as LoadJson_LightMap, for five material fields read through
    /// ValueStr.
    /// </summary>
    public static Dictionary<string, MaterialEditorData> LoadJson_Material()
    {
        LitJson.JsonData jdman = LoadJsonBaseData(Material_EditorMobilePath);
        if (jdman == null) return null;
        Dictionary<string, MaterialEditorData> IDM = new Dictionary<string, MaterialEditorData>();

        var TmpJ = new LitJson.JsonData();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new MaterialEditor();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            Data.Data.MaterialPath = TmpJ.ValueStr(jd["MaterialPath"]);
            Data.Data.MaterialOrgShader = TmpJ.ValueStr(jd["MaterialOrgShader"]);
            Data.Data.MaterialNewShader = TmpJ.ValueStr(jd["MaterialNewShader"]);
            Data.Data.Des = TmpJ.ValueStr(jd["Des"]);
            Data.Data.Lock = TmpJ.ValueStr(jd["Lock"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    public static void AddJson(ref Dictionary<string, MaterialEditorData> IDM)
    {
        var tmp = new MaterialEditor();
        int max = GetMaxKey(new List<string>(IDM.Keys));
        tmp.ID = (max + 1).ToString();
        tmp.Data.MaterialPath = IDM[max.ToString()].MaterialPath;
        tmp.Data.MaterialOrgShader = IDM[max.ToString()].MaterialOrgShader;
        tmp.Data.MaterialNewShader = IDM[max.ToString()].MaterialNewShader;
        tmp.Data.Lock = IDM[max.ToString()].Lock;
        tmp.Data.Des = IDM[max.ToString()].Des;
        IDM.Add(tmp.ID, tmp.Data);
    }

    public static void SaveJson(Dictionary<string, MaterialEditorData> IDM)
    {
        var tmpManager = new MaterialEditorManager();
        foreach (var item in IDM)
        {
            var tmp = new MaterialEditor();
            tmp.ID = item.Key;
            tmp.Data.MaterialPath = item.Value.MaterialPath;
            tmp.Data.MaterialOrgShader = item.Value.MaterialOrgShader;
            tmp.Data.MaterialNewShader = item.Value.MaterialNewShader;
            tmp.Data.Lock = item.Value.Lock;
            tmp.Data.Des = item.Value.Des;
            tmpManager.ManagerList.Add(tmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmpManager), Material_EditorPath);
    }
    #endregion

    #region 组合体

    //Prop
    public static Dictionary<string, PropGroupEditorData> LoadJson_PropGroup()
    {
        // Reads prop groups. Unlike unit layouts, DataGroup here is a single object rather than an
        // array, read directly by its GroupName, GroupMatrix and Data members. Des, Lock and Style
        // are required.
        LitJson.JsonData jdman = LoadJsonBaseData(PropGroup_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, PropGroupEditorData> IDM = new Dictionary<string, PropGroupEditorData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            PropGroupEditor data = new PropGroupEditor();

            data.ID = jdman[0][count]["ID"].ToString();
            data.Detail.Des = jdman[0][count]["Detail"]["Des"].ToString();
            data.Detail.Lock = jdman[0][count]["Detail"]["Lock"].ToString();
            data.Detail.Style = jdman[0][count]["Detail"]["Style"].ToString();

            var jdG = jdman[0][count]["Detail"]["DataGroup"];
			if(jdG != null)
            {
                UnitInfoDataGroup Group = new UnitInfoDataGroup();
                Group.GroupName = jdG["GroupName"].ToString();
                Group.GroupMatrix = jdG["GroupMatrix"].ToString();
                var jdgg = jdG["Data"];
                if (jdgg != null)
				{
                    for (int j = 0; j < jdgg.Count; j++)
                    {
                        var GroupData = new UnitInfoData();
                        GroupData.CID = jdgg[j]["CID"].ToString();
                        if (jdgg[j]["BaseData"] == null)
                            GroupData.BaseData = "0";
                        else
                            GroupData.BaseData = jdgg[j]["BaseData"].ToString();
                        GroupData.DMatrix = jdgg[j]["DMatrix"].ToString();
                        Group.Data.Add(GroupData);
                    }
                }
                // When DataGroup is absent, the detail keeps the DataGroup that
                // PropGroupEditorData starts with.
                data.Detail.DataGroup = Group;
            }

            IDM.Add(data.ID, data.Detail);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Reads DataGroup.GroupName, GroupMatrix and Data of every entry. Each entry must therefore
    /// hold a non-null DataGroup with a non-null Data list.
    /// </summary>
    public static void SaveJson(Dictionary<string, PropGroupEditorData> IDM)
    {
        var allData = new PropGroupEditorManager();

        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();
        foreach (var item in keys)
        {
            PropGroupEditor LevelTmp = new PropGroupEditor();
            LevelTmp.ID = item;
            LevelTmp.Detail.Des = IDM[item].Des;
            LevelTmp.Detail.Style = IDM[item].Style;
            LevelTmp.Detail.Lock = IDM[item].Lock;
            UnitInfoDataGroup Group = new UnitInfoDataGroup();
            Group.GroupName = IDM[item].DataGroup.GroupName;
            Group.GroupMatrix = IDM[item].DataGroup.GroupMatrix;
            foreach (var xx in IDM[item].DataGroup.Data)
            {
                var GroupData = new UnitInfoData();
                GroupData.CID = xx.CID;
                GroupData.DMatrix = xx.DMatrix;
                GroupData.BaseData = xx.BaseData;
                Group.Data.Add(GroupData);
            }
            LevelTmp.Detail.DataGroup = Group;
            allData.ManagerList.Add(LevelTmp);
        }

        SaveJsonBaseData(LitJson.JsonMapper.ToJson(allData), PropGroup_Path);
    }

    /// <summary>
    /// Copies the highest-keyed entry into max+1. DataGroup is assigned by reference, so both
    /// entries share one UnitInfoDataGroup object and its Data list.
    /// </summary>
    public static void AddJson(ref Dictionary<string, PropGroupEditorData> IDM)
    {
        var tmp = new PropGroupEditor();
        int maxID = GetMaxKey(new List<string>(IDM.Keys));
        string mainStringID = maxID.ToString();
        tmp.ID = (maxID + 1).ToString();
        tmp.Detail.Des = IDM[mainStringID].Des;
        tmp.Detail.Style = IDM[mainStringID].Style;
        tmp.Detail.Lock = IDM[mainStringID].Lock;
        tmp.Detail.DataGroup = IDM[mainStringID].DataGroup;
        IDM.Add(tmp.ID, tmp.Detail);
    }

    //通过节点保存物体
    public static void SaveJson_Node(string key, ref Dictionary<string, PropGroupEditorData> IDM)
    {
    }
    #endregion

    #region 路点

    /// <summary>
    /// Reads single waypoint entries. The three Mark fields go through ValueStr_Zero, while Des and
    /// Grammar use ValueStr.
    /// </summary>
    public static Dictionary<string, WayPointIDData> LoadJson_WayPointID()
    {
        LitJson.JsonData jdman = LoadJsonBaseData(WayPointID_MobilePath);
        if (jdman == null) return null;
        Dictionary<string, WayPointIDData> IDM = new Dictionary<string, WayPointIDData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new WayPointID();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            LitJson.JsonData tmp = new LitJson.JsonData();
            Data.Data.Des = tmp.ValueStr(jd["Des"]);
            Data.Data.Grammar = tmp.ValueStr(jd["Grammar"]);
            Data.Data.MarkPath = tmp.ValueStr_Zero(jd["MarkPath"]);
            Data.Data.MarkDegree = tmp.ValueStr_Zero(jd["MarkDegree"]);
            Data.Data.MarkSpeed = tmp.ValueStr_Zero(jd["MarkSpeed"]);
            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    public static void SaveJson(Dictionary<string, WayPointIDData> IDM)
    {
        var tmp = new WayPointIDManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();                                                                                             //排序（相当重要）
        foreach (var item in keys)
        {
            var LevelTmp = new WayPointID();
            LevelTmp.ID = item;
            LevelTmp.Data.Grammar = IDM[item].Grammar;
            LevelTmp.Data.Des = IDM[item].Des;
            LevelTmp.Data.MarkPath = IDM[item].MarkPath;
            LevelTmp.Data.MarkDegree = IDM[item].MarkDegree;
            LevelTmp.Data.MarkSpeed = IDM[item].MarkSpeed;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), WayPointID_Path);
    }

    /// <summary>
    /// Adds CurID with an empty Des, Grammar "0*0*0" and all Mark fields "0". A CurID already
    /// present makes Add throw ArgumentException.
    /// </summary>
    public static void AddJson_NewID(ref Dictionary<string, WayPointIDData> IDM, int CurID)
    {
        var tmp = new WayPointID();
        tmp.ID = CurID.ToString();
        tmp.Data.Des = string.Empty;
        tmp.Data.Grammar = "0*0*0";
        tmp.Data.MarkPath = "0";
        tmp.Data.MarkDegree = "0";
        tmp.Data.MarkSpeed = "0";
        IDM.Add(tmp.ID, tmp.Data);
    }


    /// <summary>
    /// Reads waypoint groups. Each ID maps to a GroupDes and a list of children laid out like
    /// WayPointIDData, plus GrammarAction. A null Data object gives a group with an empty child
    /// list and GroupDes left as WayPointIDGroupData starts it. A null child list gives an empty
    /// list, with GroupDes still read.
    /// </summary>
    public static Dictionary<string, WayPointIDGroupData> LoadJson_WayPointIDGroup(string path = WayPointGroupID_MobilePath)
    {
        LitJson.JsonData jdman = LoadJsonBaseData(path);
        if (jdman == null) return null;
        Dictionary<string, WayPointIDGroupData> IDM = new Dictionary<string, WayPointIDGroupData>();
        for (int count = 0; count < jdman[0].Count; count++)
        {
            var Data = new WayPointIDGroup();
            Data.ID = jdman[0][count]["ID"].ToString();
            var jd = jdman[0][count]["Data"];
            LitJson.JsonData tmp = new LitJson.JsonData();
            WayPointIDGroupData wpid = new WayPointIDGroupData();
            // The list is created here so that a group without children still has a non-null Data,
            // which SaveJson and AddJson_ChildID iterate or append to.
            wpid.Data = new List<WayPointIDData>();

            if (jd != null)
            {
                wpid.GroupDes = tmp.ValueStr(jd["GroupDes"]);
                LitJson.JsonData jdchild = jd["Data"];
                if (jdchild != null)
                {
                    for (int xx = 0; xx < jdchild.Count; xx++)
                    {
                        WayPointIDData wpidchild = new WayPointIDData();
                        wpidchild.Des = tmp.ValueStr(jdchild[xx]["Des"]);
                        wpidchild.Grammar = tmp.ValueStr(jdchild[xx]["Grammar"]);
                        wpidchild.GrammarAction = tmp.ValueStr_Zero(jdchild[xx]["GrammarAction"]);
                        wpidchild.MarkPath = tmp.ValueStr_Zero(jdchild[xx]["MarkPath"]);
                        wpidchild.MarkDegree = tmp.ValueStr_Zero(jdchild[xx]["MarkDegree"]);
                        wpidchild.MarkSpeed = tmp.ValueStr_Zero(jdchild[xx]["MarkSpeed"]);
                        wpid.Data.Add(wpidchild);
                    }
                }
            }

            Data.Data = wpid;

            IDM.Add(Data.ID, Data.Data);                                                                                  //Id 作为 key ，data 作为client 的json 解析
        }
        return IDM;
    }

    /// <summary>
    /// Copies every child into a new WayPointIDGroup in string-sorted key order. Each stored group
    /// needs a non-null Data list.
    /// </summary>
    public static void SaveJson(Dictionary<string, WayPointIDGroupData> IDM, string path = WayPointGroupID_Path)
    {
        var tmp = new WayPointIDGroupManager();
        List<string> keys = new List<string>(IDM.Keys);
        keys.Sort();                                                                                             //排序（相当重要）
        foreach (var item in keys)
        {
            var LevelTmp = new WayPointIDGroup();
            LevelTmp.ID = item;
            for (int xx = 0; xx < IDM[item].Data.Count; xx++)
            {
                WayPointIDData wpidchild = new WayPointIDData();
                wpidchild.Des = IDM[item].Data[xx].Des;
                wpidchild.Grammar = IDM[item].Data[xx].Grammar;
                wpidchild.GrammarAction = IDM[item].Data[xx].GrammarAction;
                wpidchild.MarkPath = IDM[item].Data[xx].MarkPath;
                wpidchild.MarkDegree = IDM[item].Data[xx].MarkDegree;
                wpidchild.MarkSpeed = IDM[item].Data[xx].MarkSpeed;
                LevelTmp.Data.Data.Add(wpidchild);
            }
            LevelTmp.Data.GroupDes = IDM[item].GroupDes;
            tmp.ManagerList.Add(LevelTmp);
        }
        SaveJsonBaseData(LitJson.JsonMapper.ToJson(tmp), path);
    }

    /// <summary>
    /// Appends one default child (Grammar "0*0*0", the other fields "0" or empty) to the existing
    /// group CurID, which must exist. tmpWG.Data is then replaced by the stored group object
    /// itself, so the child is added in place. The empty GroupDes set just before goes to the
    /// discarded object, so the group keeps its GroupDes, and the final assignment stores the same
    /// object back.
    /// </summary>
    public static void AddJson_ChildID(ref Dictionary<string, WayPointIDGroupData> IDM, int CurID)
    {
        WayPointIDGroupData wpidTmp = IDM[CurID.ToString()];
        WayPointIDGroup tmpWG = new WayPointIDGroup();
        tmpWG.ID = CurID.ToString();
        tmpWG.Data.GroupDes = string.Empty;
        tmpWG.Data = wpidTmp;
        WayPointIDData tmp = new WayPointIDData();
        tmp.Des = string.Empty;
        tmp.Grammar = "0*0*0";
        tmp.GrammarAction = "0";
        tmp.MarkPath = "0";
        tmp.MarkDegree = "0";
        tmp.MarkSpeed = "0";
        tmpWG.Data.Data.Add(tmp);
        IDM[tmpWG.ID] = tmpWG.Data;
    }

    /// <summary>
    /// Creates group CurID holding one default child. GroupDes is not set here. A CurID already
    /// present makes Add throw ArgumentException.
    /// </summary>
    public static void AddJson_NewID(ref Dictionary<string, WayPointIDGroupData> IDM, int CurID)
    {
        WayPointIDGroup tmpWG = new WayPointIDGroup();
        tmpWG.ID = CurID.ToString();
        WayPointIDData tmp = new WayPointIDData();
        tmp.Des = string.Empty;
        tmp.Grammar = "0*0*0";
        tmp.GrammarAction = "0";
        tmp.MarkPath = "0";
        tmp.MarkDegree = "0";
        tmp.MarkSpeed = "0";
        tmpWG.Data.Data.Add(tmp);
        IDM.Add(tmpWG.ID, tmpWG.Data);
    }
    #endregion
    #endregion

    #region WR

    #region Set Des

    #endregion

    #region LoadJson

    #region Get
    /// <summary>
    /// Loads a TextAsset from a Resources folder (path without extension) and parses it with
    /// LitJson. Returns null when the asset is missing, its text is empty, or the parsed root has
    /// no members, so a missing file and an empty table look the same to every loader.
    /// </summary>
    public static LitJson.JsonData LoadJsonBaseData(string path)
    {
        UnityEngine.Object obj = Resources.Load(path);//这里的path是文件名字，不需要后缀名，并且只适合加载放在Resource文件下的数据

        if (obj == null)
            return null;

        TextAsset textAsset = obj as TextAsset;
        if (textAsset == null)
            Debug.LogError("Error:LoadJson");

        if (string.IsNullOrEmpty(textAsset.text))
            return null;

        //读取json数据
        LitJson.JsonData items = LitJson.JsonMapper.ToObject(textAsset.text);
        if (items == null)
            return null;

        // An empty root such as {} or [] counts as no data, so loaders return null rather than an
        // empty dictionary.
        if (items.Count <= 0)
            return null;
        return items;
    }

    /// <summary>
    /// Reads a file relative to Application.dataPath directly, instead of through Resources.
    /// OpenOrCreate creates an empty file when none exists, and that empty text then returns null.
    /// </summary>
    public static LitJson.JsonData LoadJsonFileStream(string path)
    {
        FileStream fs = new FileStream(UnityEngine.Application.dataPath + path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        StreamReader sr = new StreamReader(fs);
        string str = sr.ReadToEnd();
        sr.Close();
        fs.Close();
        if (string.IsNullOrEmpty(str))
            return null;
        //读取json数据
        LitJson.JsonData items = LitJson.JsonMapper.ToObject(str);
        if (items == null)
            return null;

        if (items.Count <= 0)
            return null;
        return items;
    }

    /// <summary>
    /// FileMode.Create creates the file or truncates an existing one, so each save replaces the
    /// whole file. The target directory must already exist, or the FileStream constructor throws
    /// DirectoryNotFoundException.
    /// </summary>
    public static void SaveJsonBaseData(string strJson, string path)
    {
        FileStream fs = new FileStream(UnityEngine.Application.dataPath + path, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(strJson);
        sw.Flush();
        sw.Close();
        fs.Close();
    }
    #endregion

    #region Max
    /// <summary>
    /// Returns the highest integer value among the keys, starting from 0, so an empty list or a
    /// list of only negative keys gives 0. A non-numeric key makes int.Parse throw FormatException.
    /// </summary>
    public static int GetMaxKey(List<string> keys)
    {
        int Max = 0;
        foreach (var item in keys)
        {
            int One = int.Parse(item);
            if (One > Max)
                Max = One;
        }
        return Max;
    }

    public static int GetMaxKey(List<int> keys)
    {
        int Max = 0;
        foreach (var item in keys)
        {
            int One = item;
            if (One > Max)
                Max = One;
        }
        return Max;
    }

    /// <summary>
    /// Works like the plain overload, but skips keys whose string comparison with max is greater.
    /// CompareTo here is a culture-sensitive string comparison, not a numeric one, so it follows
    /// numeric order for keys with the same number of digits. For example, "20001" compares above
    /// "19999" and is skipped.
    /// </summary>
    public static int GetMaxKey(List<string> keys, string max)
    {
        int Max = 0;
        foreach (var item in keys)
        {
            if (item.CompareTo(max) > 0)
            {
                continue;
            }

            int One = int.Parse(item);
            if (One > Max)
                Max = One;
        }
        return Max;
    }

    /// <summary>
    /// Integer form: keys numerically greater than max are skipped, then the highest remaining key
    /// is returned, or 0 if none remain.
    /// </summary>
    public static int GetMaxKey(List<int> keys, int max)
    {
        int Max = 0;
        foreach (var item in keys)
        {
            if (item.CompareTo(max) > 0)
            {
                continue;
            }

            int One = item;
            if (One > Max)
                Max = One;
        }
        return Max;
    }
    #endregion

    #region json标准化
    /// <summary>
    /// Encodes a transform as three '*'-joined triples separated by '^', in the order position,
    /// rotation, scale. InvariantCulture keeps '.' as the decimal separator on any locale. For
    /// example, position (1, 2.5, 0), rotation (0, 90, 0) and scale (1, 1, 1) give
    /// "1*2.5*0^0*90*0^1*1*1".
    /// </summary>
    public static string GetCompress(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0}*{1}*{2}^{3}*{4}*{5}^{6}*{7}*{8}", pos.x, pos.y, pos.z, rot.x, rot.y, rot.z, scale.x, scale.y, scale.z);
    }

    /// <summary>
    /// Captures only the first child of Item, so at most one entry is appended to list. That
    /// child's position and rotation are world values, while its scale is local.
    /// </summary>
    public static void GetSingleData(Transform Item , ref List<UnitInfoData> list)
    {
        UnitInfoData newOne = new UnitInfoData();
        if(Item.childCount > 0)
        {
            int id;
            var tmpItem = Item.GetChild(0);
            // The CID is the integer before the first '_' or, failing that, before the first
            // space. "1203_Wall" and "1203 (1)" both give 1203, while a name such as "Wall_1203"
            // is skipped. A matched object must carry a BaseBase component, whose BaseData is
            // stored as a string.
            if (int.TryParse((tmpItem.name).Split(new char[1] { '_' })[0], out id) || int.TryParse(tmpItem.name.Split(' ')[0], out id))
            {
                newOne.CID = id.ToString();
                newOne.BaseData = tmpItem.GetComponent<BaseBase>().BaseData.ToString();
                newOne.DMatrix = GetCompress(tmpItem.position, tmpItem.eulerAngles, tmpItem.localScale);

                list.Add(newOne);
            }
        }
    }

    /// <summary>
    /// Uses the same name parsing as GetSingleData, but for every direct child in sibling order,
    /// still with world position and rotation. It does not descend into children of children.
    /// </summary>
    public static void GetData(Transform Item, ref List<UnitInfoData> list)
    {
        for (int i = 0; i < Item.childCount; i++)
        {
            UnitInfoData newOne = new UnitInfoData();
            int id;
            var tmpItem = Item.GetChild(i);
            if (int.TryParse((tmpItem.name).Split(new char[1] { '_' })[0], out id) || int.TryParse(tmpItem.name.Split(' ')[0], out id))
            {
                newOne.CID = id.ToString();
                newOne.BaseData = tmpItem.GetComponent<BaseBase>().BaseData.ToString();
                newOne.DMatrix = GetCompress(tmpItem.position, tmpItem.eulerAngles, tmpItem.localScale);

                list.Add(newOne);
            }
        }
    }

    /// <summary>
    /// Walks the direct children of Item in sibling order. Numbered children go to list. Children
    /// whose name starts with UnitRoadGroupName become a UnitInfoDataGroup in listGroup, holding
    /// their own numbered children. All matrices here use local position and rotation, so group
    /// members are stored relative to their group node.
    /// </summary>
    public static void GetData_WithGroup(Transform Item, ref List<UnitInfoData> list,ref List<UnitInfoDataGroup> listGroup)
    {
        for (int i = 0; i < Item.childCount; i++)
        {
            UnitInfoData newOne = new UnitInfoData();
            int id;
            var tmpItem = Item.GetChild(i);
            if (int.TryParse((tmpItem.name).Split(new char[1] { '_' })[0], out id) || int.TryParse(tmpItem.name.Split(' ')[0], out id))
            {
                newOne.CID = id.ToString();
                newOne.BaseData = tmpItem.GetComponent<BaseBase>().BaseData.ToString();
                newOne.DMatrix = GetCompress(tmpItem.localPosition, tmpItem.localEulerAngles, tmpItem.localScale);
                list.Add(newOne);
            }
            else if((tmpItem.name).Split(new char[1] { '_' })[0].Equals(UnitRoadGroupName) || tmpItem.name.Split(' ')[0].Equals(UnitRoadGroupName))
            {
                var myNum = tmpItem;
                UnitInfoDataGroup myNewGr = new UnitInfoDataGroup();
                myNewGr.GroupName = tmpItem.name;
                myNewGr.GroupMatrix = GetCompress(myNum.localPosition, myNum.localEulerAngles, tmpItem.localScale);
                List<UnitInfoData> myNewList = new List<UnitInfoData>();
                for (int j = 0; j < myNum.childCount; j++)
                {
                    UnitInfoData newGrO = new UnitInfoData();
                    int idj;
                    var tmpItemj = myNum.GetChild(j);
                    if (int.TryParse((tmpItemj.name).Split(new char[1] { '_' })[0], out idj) || int.TryParse(tmpItemj.name.Split(' ')[0], out idj))
                    {
                        newGrO.CID = idj.ToString();
                        newGrO.BaseData = tmpItemj.GetComponent<BaseBase>().BaseData.ToString();
                        newGrO.DMatrix = GetCompress(tmpItemj.localPosition, tmpItemj.localEulerAngles, tmpItemj.localScale);
                        myNewList.Add(newGrO);
                    }
                }

                myNewGr.Data = myNewList;
                listGroup.Add(myNewGr);
            }
        }
    }

    /// <summary>
    /// Builds a single group named "Group_" + key from Item's local transform and its numbered
    /// direct children, then replaces listGroup with it rather than appending.
    /// </summary>
    public static void GetData_WithGroup(string key, Transform Item, ref UnitInfoDataGroup listGroup)
    {
        UnitInfoDataGroup myNewGr = new UnitInfoDataGroup();
        myNewGr.GroupName = UnitRoadGroupName + "_" + key;
        myNewGr.GroupMatrix = GetCompress(Item.localPosition, Item.localEulerAngles, Item.localScale);
        List<UnitInfoData> myNewList = new List<UnitInfoData>();
        for (int j = 0; j < Item.childCount; j++)
        {
            UnitInfoData newGrO = new UnitInfoData();
            int idj;
            var tmpItemj = Item.GetChild(j);
            if (int.TryParse((tmpItemj.name).Split(new char[1] { '_' })[0], out idj) || int.TryParse(tmpItemj.name.Split(' ')[0], out idj))
            {
                newGrO.CID = idj.ToString();
                newGrO.BaseData = tmpItemj.GetComponent<BaseBase>().BaseData.ToString();
                newGrO.DMatrix = GetCompress(tmpItemj.localPosition, tmpItemj.localEulerAngles, tmpItemj.localScale);
                myNewList.Add(newGrO);
            }
        }
        myNewGr.Data = myNewList;
        listGroup = myNewGr;
    }
    #endregion
    
    #region Grammar
    /// <summary>
    /// Expands a grammar into one list item per '|' segment. A segment with '*' becomes one random
    /// pick among its alternatives, and any other segment is kept as is. When the whole string has
    /// no '*', the raw split is returned. For example, "1|2*3|4*5*6|7" gives "1", then 2 or 3, then
    /// a pick from 4, 5 or 6 made by RandomHelper.GetRandom given the previous pick, then "7".
    /// </summary>
    public static List<string> GetGrammar(string grammar)
    {
        List<string> single = new List<string>();
        int one = grammar.IndexOf('|');

        List<string> temp = new List<string>(grammar.Split('|'));

        string old = string.Empty;
        string now = string.Empty;
        // turn alternates between 1 and 2. Consecutive '*' steps then take turns filling old and
        // now, and each pick leaves out the previous one or two picks. The exact exclusion depends
        // on RandomHelper.GetRandom.
        int turn = 0;

        if (grammar.Contains(('*').ToString()))
        {
            foreach (var item in temp)
            {
                if (item.Contains(('*').ToString()))
                {
                    var child = new List<string>(item.Split('*'));
                    // The first '*' segment of a run uses UnityEngine.Random.Range with int
                    // bounds, which excludes the upper bound, so this is a uniform pick over all
                    // alternatives.
                    if (old.Equals(string.Empty) && now.Equals(string.Empty))
                    {
                        old = child[UnityEngine.Random.Range(0, child.Count)];
                        single.Add(old);
                        turn = 1;
                    }
                    else if ((old.Equals(string.Empty) && !now.Equals(string.Empty)) || (!old.Equals(string.Empty) && now.Equals(string.Empty)))
                    {
                        // On the second segment of a run, the single earlier pick is passed to
                        // RandomHelper.GetRandom, and the result fills the empty slot.
                        if (!old.Equals(string.Empty))
                        {
                            now = RandomHelper.GetRandom(child, old);
                            single.Add(now);
                        }
                        else if (!now.Equals(string.Empty))
                        {
                            old = RandomHelper.GetRandom(child, now);
                            single.Add(old);
                        }
                    }
                    else
                    {
                        // From the third segment on, the slots are overwritten in turn, so the two
                        // most recent picks are the ones passed along. For example, the fourth
                        // pick receives the second and third.
                        if (turn == 1)
                        {
                            turn = 2;
                            old = RandomHelper.GetRandom(child, old, now);
                            single.Add(old);
                        }
                        else if (turn == 2)
                        {
                            turn = 1;

                            now = RandomHelper.GetRandom(child, old, now);
                            single.Add(now);
                        }
                    }
                }
                else
                {
                    // A segment without '*' ends the run. Both slots clear, so the next '*'
                    // segment starts again with an unrestricted pick.
                    old = string.Empty;
                    now = string.Empty;
                    single.Add(item);
                }
            }
            return single;
        }
        else
        {
            return temp;
        }
    }

    /// <summary>
    /// Performs the same expansion as GetGrammar, without the whole-string '*' shortcut, and joins
    /// the result with '|'. For example, "1|2*3|4" becomes "1|2|4" or "1|3|4". Split always yields
    /// at least one segment, so joined always ends in a '|' for the trim to remove, and an empty
    /// grammar comes back as "".
    /// </summary>
    public static string GetGrammarForRandom(string grammar)
    {
        List<string> single = new List<string>();

        List<string> temp = new List<string>(grammar.Split('|'));

        string old = string.Empty;
        string now = string.Empty;
        int turn = 0;
        foreach (var item in temp)
        {
            if (item.Contains(('*').ToString()))
            {
                var child = new List<string>(item.Split('*'));
                if (old.Equals(string.Empty) && now.Equals(string.Empty))
                {
                    old = child[UnityEngine.Random.Range(0, child.Count)];
                    single.Add(old);
                    turn = 1;
                }
                else if ((old.Equals(string.Empty) && !now.Equals(string.Empty)) || (!old.Equals(string.Empty) && now.Equals(string.Empty)))
                {
                    if (!old.Equals(string.Empty))
                    {
                        now = RandomHelper.GetRandom(child, old);
                        single.Add(now);
                    }
                    else if (!now.Equals(string.Empty))
                    {
                        old = RandomHelper.GetRandom(child, now);
                        single.Add(old);
                    }
                }
                else
                {
                    if (turn == 1)
                    {
                        turn = 2;
                        old = RandomHelper.GetRandom(child, old, now);
                        single.Add(old);
                    }
                    else if (turn == 2)
                    {
                        turn = 1;

                        now = RandomHelper.GetRandom(child, old, now);
                        single.Add(now);
                    }
                }
            }
            else
            {
                old = string.Empty;
                now = string.Empty;
                single.Add(item);
            }
        }

        string joined = string.Empty;
        foreach (var item in single)
        {
            joined = joined + item + "|";
        }
        joined = joined.Substring(0, joined.Length - 1);
        return joined;
    }

    /// <summary>
    /// 有权重
    /// </summary>
    /// <returns></returns>
    public static string GetGrammarForRandom_Weights(string grammar)
    {
        // Expands a grammar with weighted segments and joins the result with '|'. "a*b*c:n" passes
        // all alternatives and their count to RandomHelper.GetRandomList, and "a*b*c:2" passes the
        // parsed number; each returned value becomes its own segment. A plain "a*b" segment gives
        // one uniform pick, and anything else is copied. For example, "1|2*3*4:2|5*6" gives "1",
        // then what GetRandomList returns, then 5 or 6.
        List<string> single = new List<string>();

        List<string> temp = new List<string>(grammar.Split('|'));

        foreach (var item in temp)
        {
            if (item.Contains((':').ToString()))
            {
                var child = new List<string>(item.Split(':'));

                List<string> childChild = new List<string>(child[0].Split('*'));

                int intChild;
                if (child[1].Equals("n"))
                {
                    childChild = RandomHelper.GetRandomList(childChild, childChild.Count);
                    foreach (var xx in childChild)
                    {
                        single.Add(xx);
                    }
                }
                else if (int.TryParse(child[1], out intChild))
                {
                    childChild = RandomHelper.GetRandomList(childChild, intChild);
                    foreach (var xx in childChild)
                    {
                        single.Add(xx);
                    }
                }
            }
            else if (item.Contains(('*').ToString()))
            {
                var child = new List<string>(item.Split('*'));
                single.Add(child[UnityEngine.Random.Range(0, child.Count)]);
            }
            else
            {
                single.Add(item);
            }
        }

        string combine = string.Empty;
        foreach (var item in single)
        {
            combine = combine + item + "|";
        }
        // At least one value must be collected. If no segment added anything, combine is empty and
        // Substring(0, -1) throws ArgumentOutOfRangeException.
        combine = combine.Substring(0, combine.Length - 1);

        return combine;
    }

    /// <summary>
    /// Works like the weighted expansion, but returns a list and ignores ':' counts. "2*3:2" yields
    /// one uniform pick from 2 and 3, so every segment yields exactly one item.
    /// </summary>
    public static List<string> GetGrammarFormat(string grammar)
    {
        List<string> single = new List<string>();
        string[] temp = grammar.Split('|');
        foreach (var item in temp)
        {
            if (item.Contains(':'.ToString()))
            {
                var child = new List<string>(item.Split(':'));
                var childChild = new List<string>(child[0].Split('*'));
                int rand = UnityEngine.Random.Range(0, childChild.Count);
                single.Add(childChild[rand]);
            }
            else if (item.Contains(('*').ToString()))
            {
                var child = new List<string>(item.Split('*'));
                int rand = UnityEngine.Random.Range(0, child.Count);
                single.Add(child[rand]);
            }
            else
            {
                single.Add(item);
            }
        }
        return single;
    }

    /// <summary>
    /// Checks the ':' segments of a LevelID grammar. It logs "Error Format LevelID ID=" + key for a
    /// segment that does not split into exactly two parts, or whose count is not an integer greater
    /// than 1. The returned list is never filled, so callers get an empty list and see problems
    /// only in the log. A count of "n" fails int.TryParse here and is logged too.
    /// </summary>
    public static List<int> GetGrammarFormatCount(string grammar, string key)
    {
        List<int> single = new List<int>();
        string[] temp = grammar.Split('|');
        foreach (var item in temp)
        {
            if (item.Contains(':'.ToString()))
            {
                var child = new List<string>(item.Split(':'));
                if (child.Count == 2)
                {
                    int number;
                    if (int.TryParse(child[1], out number))
                    {
                        if (number <= 1)
                        {
                            Debug.LogError("Error Format LevelID ID=" + key);
                        }
                    }
                    else
                    {
                        Debug.LogError("Error Format LevelID ID=" + key);
                    }
                }
                else
                {
                    Debug.LogError("Error Format LevelID ID=" + key);
                }
            }
        }
        return single;
    }

    #endregion

    #region 辅助方法
    /// <summary>
    /// Returns every UnitPath ID whose Path ends in name after the last '/', joined with a trailing
    /// space, such as "30001 30005 ". Returns "Error." when none match. The comparison is exact and
    /// case-sensitive.
    /// </summary>
    public static string GetSearchID(string name, Dictionary<string, UnitPathData> unitPath)
    {
        string _BACK = string.Empty;
        Dictionary<string, string> dicID = GetDicUnitPath(unitPath);
        var result = dicID.Where(d => d.Value.Equals(name)).Select(d => d.Key).ToList();
        if (result != null && result.Count > 0)
        {
            foreach (var item in result)
            {
                _BACK = _BACK + item + " ";
            }

            return _BACK;
        }

        return "Error.";
    }

    private static Dictionary<string, string> GetDicUnitPath(Dictionary<string, UnitPathData> data)
    {
        Dictionary<string, string> _BACK = new Dictionary<string, string>();
        foreach (var item in data)
        {
            string order = item.Value.Path;
            // Takes the text after the last '/': "Prefab/Road/Wall01" gives "Wall01". A path with
            // no '/' gives LastIndexOf -1, so the whole string is kept.
            string Final = order.Substring(order.LastIndexOf("/") + 1, order.Length - order.LastIndexOf("/") - 1);
            _BACK.Add(item.Key, Final);
        }

        return _BACK;
    }

    #endregion

    #region 特殊
    /// <summary>
    /// Checks every robot's Action string and returns the first problem as a message naming the ID,
    /// or "Success." when all pass. Each '|' segment must be exactly "type:value", with both parts
    /// integers and the type from 0 to 5.
    /// </summary>
    public static string RobotDataCheck(Dictionary<string, RobotAIData> IDM)
    {
        foreach (var item in IDM)
        {
            var action = item.Value.Action;
            List<string> single = new List<string>(action.Split('|'));
            if (single.Count < 1)
            {
                return "Error Data Lacking ID =" + item.Key;
            }
            foreach (var item2 in single)
            {
                List<string> child = new List<string>(item2.Split(':'));
                if (child.Count != 2)
                {
                    return "Error Data Child ID =" + item.Key;
                }
                int key;
                if (!int.TryParse(child[0], out key))
                {
                    return "Error Data Key Not Int ID =" + item.Key;
                }
                int value;
                if (!int.TryParse(child[1], out value))
                {
                    return "Error Data Value Not Int ID =" + item.Key;
                }
                if (key != 0 && key != 1 && key != 2 && key != 3 && key != 4 && key != 5)
                {
                    return "Error Data Type ID=" + item.Key;
                }
                else
                {
                    // Value rules by type: 0 needs a value below 10, 1 and 2 need a value below
                    // 400, and 3, 4 and 5 need exactly 1. For example, "1:399|4:1" passes, while
                    // "2:400" returns "Error Data 2 ID=" with the key.
                    if (key == 0)
                    {
                        if (value >= 10)
                        {
                            return "Error Data 0 ID=" + item.Key;
                        }
                    }
                    else if (key == 1)
                    {
                        if (value >= 400)
                        {
                            return "Error Data 1 ID=" + item.Key;
                        }
                    }
                    else if (key == 2)
                    {
                        if (value >= 400)
                        {
                            return "Error Data 2 ID=" + item.Key;
                        }
                    }
                    else if (key == 3)
                    {
                        if (value != 1)
                        {
                            return "Error Data 3 ID=" + item.Key;
                        }
                    }
                    else if (key == 4)
                    {
                        if (value != 1)
                        {
                            return "Error Data 4 ID=" + item.Key;
                        }
                    }
                    else if (key == 5)
                    {
                        if (value != 1)
                        {
                            return "Error Data 5 ID=" + item.Key;
                        }
                    }
                }
            }
        }
        return "Success.";
    }
    #endregion
    #endregion

    #endregion

}
