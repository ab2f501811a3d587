/*
 * Holds waypoint ID groups, each an ID with data made of a description and a list of waypoint data
 * entries; the constructors allocate that list so it starts empty.
 */
using System.Collections.Generic;
public class WayPointIDGroupManager
{
    public List<WayPointIDGroup> ManagerList;

    public WayPointIDGroupManager()
    {
        ManagerList = new List<WayPointIDGroup>();
    }
}
public class WayPointIDGroup
{
    //ID
    public string ID;
    //数据
    public WayPointIDGroupData Data;

    public WayPointIDGroup()
    {
        Data = new WayPointIDGroupData();
    }
}
public class WayPointIDGroupData
{
    //组描述
    public string GroupDes;
    //数据ID组
    public List<WayPointIDData> Data;

    public WayPointIDGroupData()
    {
        Data = new List<WayPointIDData>();
    }
}
