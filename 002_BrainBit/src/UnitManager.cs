/*
 * Describes placed units: each record's detail holds unit entries and groups whose transforms are
 * stored as text and parsed into vectors by Init. GetUnitList splits the detail's entries by CID
 * into road and item index lists, and the getters return those lists only after it has run. Each
 * entry and group must have Init called before its position, rotation and scale getters return
 * anything but zero vectors.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class UnitInfoManager
{
    public List<UnitInfo> ManagerList;

    public UnitInfoManager()
    {
        ManagerList = new List<UnitInfo>();
    }
}
public class UnitInfo
{
    //ID
    public string ID;
    //详细数据
    public UnitInfoDetail Detail;

    public UnitInfo()
    {
        Detail = new UnitInfoDetail();
    }
}
public class UnitInfoDetail
{
    //描述
    public string Des;
    //风格
    public string Style;
    //锁定
    public string Lock;
    //数据
    public List<UnitInfoData> Data;
    //数据组
    public List<UnitInfoDataGroup> DataGroup;

    public UnitInfoDetail()
    {
        Data = new List<UnitInfoData>();
        DataGroup = new List<UnitInfoDataGroup>();
    }
    /// <summary>
    /// 初始化单元集合
    /// </summary>
    public void GetUnitList()
    { 
        // Builds new lists of indexes into Data rather than copies of entries, so callers look
        // entries up with Data[index].
        List<int> tmpvRoadList = new List<int>();
        List<int> tmpvItemList = new List<int>();
        for (int i = 0; i < Data.Count; i++)
        {
            // CID is compared as text against the road threshold, so ordering is by characters,
            // not by numeric value; CIDs that sort before the threshold count as roads and all
            // others as items.
            if (Data[i].CID.CompareTo(GameEditorData.RoadDetailMaxID) < 0)
            { 
                tmpvRoadList.Add(i);
            }
            else
            {
                tmpvItemList.Add(i);
            }
        }
        // Assigning at the end replaces both lists together; lists returned earlier are not
        // updated, and before the first call both getters return null.
        mRoadList = tmpvRoadList;
        mItemList = tmpvItemList;
    }
    /// <summary>
    /// 获取道路单元集合
    /// </summary>
    /// <returns></returns>
    public List<int> GetRoadList()
    { 
        return mRoadList;
    }
    /// <summary>
    /// 获取物品单元集合
    /// </summary>
    /// <returns></returns>
    public List<int> GetItemList()
    { 
        return mItemList;
    }
    //分类UnitInfoDataList
    private List<int> mRoadList;

    private List<int> mItemList;
}
public class UnitInfoData
{
    //组件ID&数目
    public string CID;
    //变换矩阵
    public string DMatrix;
    //基础数据
    public string BaseData;

    //位置
    private Vector3 pPosition;
    //旋转
    private Vector3 pRotation;
    //大小
    private Vector3 pScale;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    { 
        //最终解析变换矩阵数据
        List<string> tmpvMatirxList = new List<string>(DMatrix.Split('^'));
        // DMatrix must have at least three '^' segments with at least three '*' values each. For
        // example, "1*2*3^0*90*0^1*1*1" gives position (1,2,3), rotation (0,90,0) and scale
        // (1,1,1); extra parts are ignored and missing ones throw.
        List<string> tmpvPositionList = new List<string>(tmpvMatirxList[0].Split('*'));
        List<string> tmpvRotatioionList = new List<string>(tmpvMatirxList[1].Split('*'));
        List<string> tmpvScaleList = new List<string>(tmpvMatirxList[2].Split('*'));
        // float.Parse uses the invariant culture, so the decimal separator is a point whatever
        // the machine's locale.
        pPosition = new Vector3(float.Parse(tmpvPositionList[0], CultureInfo.InvariantCulture), float.Parse(tmpvPositionList[1], CultureInfo.InvariantCulture), float.Parse(tmpvPositionList[2], CultureInfo.InvariantCulture));
        // The three-argument Vector4 has w set to 0 and converts to Vector3 by keeping only x, y
        // and z, so pRotation holds the three parsed values.
        pRotation = new Vector4(float.Parse(tmpvRotatioionList[0], CultureInfo.InvariantCulture), float.Parse(tmpvRotatioionList[1], CultureInfo.InvariantCulture), float.Parse(tmpvRotatioionList[2], CultureInfo.InvariantCulture));
        pScale = new Vector3(float.Parse(tmpvScaleList[0], CultureInfo.InvariantCulture), float.Parse(tmpvScaleList[1], CultureInfo.InvariantCulture), float.Parse(tmpvScaleList[2], CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// Returns the value parsed by Init; before Init it is the default zero vector.
    /// </summary>
    public Vector3 GetPosition()
    { 
        return pPosition;
    }
    public Vector3 GetRotation()
    { 
        return pRotation;
    }
    public Vector3 GetScale()
    { 
        return pScale;
    }
};
/// <summary>
/// A named group of unit entries with its own transform string, in the same format as
/// UnitInfoData.DMatrix.
/// </summary>
public class UnitInfoDataGroup
{
    //组名称
    public string GroupName;
    //组矩阵
    public string GroupMatrix;
    //数据
    public List<UnitInfoData> Data;

    //位置
    private Vector3 pPosition;
    //旋转
    private Vector3 pRotation;
    //大小
    private Vector3 pScale;

    public UnitInfoDataGroup()
    { 
        Data = new List<UnitInfoData>();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //最终解析变换矩阵数据
        List<string> tmpvMatirxList = new List<string>(GroupMatrix.Split('^'));
        // Parses only the group's own transform; the entries in Data keep their own matrices and
        // need their own Init calls.
        List<string> tmpvPositionList = new List<string>(tmpvMatirxList[0].Split('*'));
        List<string> tmpvRotatioionList = new List<string>(tmpvMatirxList[1].Split('*'));
        List<string> tmpvScaleList = new List<string>(tmpvMatirxList[2].Split('*'));
        pPosition = new Vector3(float.Parse(tmpvPositionList[0], CultureInfo.InvariantCulture), float.Parse(tmpvPositionList[1], CultureInfo.InvariantCulture), float.Parse(tmpvPositionList[2], CultureInfo.InvariantCulture));
        pRotation = new Vector4(float.Parse(tmpvRotatioionList[0], CultureInfo.InvariantCulture), float.Parse(tmpvRotatioionList[1], CultureInfo.InvariantCulture), float.Parse(tmpvRotatioionList[2], CultureInfo.InvariantCulture));
        pScale = new Vector3(float.Parse(tmpvScaleList[0], CultureInfo.InvariantCulture), float.Parse(tmpvScaleList[1], CultureInfo.InvariantCulture), float.Parse(tmpvScaleList[2], CultureInfo.InvariantCulture));
    }
    public Vector3 GetPosition()
    {
        return pPosition;
    }
    public Vector3 GetRotation()
    {
        return pRotation;
    }
    public Vector3 GetScale()
    {
        return pScale;
    }
}
