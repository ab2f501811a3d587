/*
 * Holds road records whose data packs several values into single strings, with two helpers that
 * split those strings into lists on demand.
 */
using System.Collections.Generic;
public class RoadIDManager
{
    public List<RoadID> ManagerList;

    public RoadIDManager()
    {
        ManagerList = new List<RoadID>();
    }
}
public class RoadID
{
    //ID
    public string ID;
    //数据
    public RoadIDData Data;

    public RoadID()
    {
        Data = new RoadIDData();
    }
}
public class RoadIDData
{
    //难度
    public string Diff;
    //风格
    public string Style;
    //任务
    public string Task;
    //任务数目
    public string TaskCount;
    //环境
    public string Env;
    //模式
    public string Mode;
    //描述
    public string Des;

    //可见的关卡ID集合
    public string Group;
    //车道链路ID
    public string Chain;
    //强制车道碰撞检测ID列表
    public string DList;

    public List<string> pDList()
    { 
        // Splits on '|' into a fresh list on each call, e.g. "3|7" gives ["3","7"]; an empty DList
        // gives one empty string, and DList must be non-null.
        return new List<string>(DList.Split('|'));
    }

    /// <summary>
    /// Group uses '*' as its separator, unlike DList: "a*b" gives ["a","b"].
    /// </summary>
    public List<string> pGroup()
    { return new List<string>(Group.Split('*'));
    }
};
