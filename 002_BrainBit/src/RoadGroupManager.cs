/*
 * Holds road groups as a list, each group being a plain list of strings; the constructors start
 * both lists empty.
 */
using System.Collections.Generic;
public class RoadGroupManager 
{
    public List<RoadGroup> ManagerList;
	    
    public RoadGroupManager()
    {
        ManagerList = new List<RoadGroup>();
    }
}
public class RoadGroup
{
    //数据
    public List<string> Data;
	    
    public RoadGroup()
    {
        Data = new List<string>();
    }
};
