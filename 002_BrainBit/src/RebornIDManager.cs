/*
 * Holds reborn records as a list of ID-plus-data entries, where the data is a description and a
 * grammar string; the constructors allocate both.
 */
using System.Collections.Generic;
public class RebornIDManager 
{
    public List<RebornID> ManagerList;
	    
    public RebornIDManager()
    {
        ManagerList = new List<RebornID>();
    }
}
public class RebornID
{
    //ID
    public string ID;
    //数据
    public RebornIDData Data;

    public RebornID()
    {
        Data = new RebornIDData();
    }
};
public class RebornIDData
{
    //描述
    public string Des;
    //语法
    public string Grammar;
}
