/*
 * Holds level records as a list of entries, each an ID string with a data object of text fields;
 * the constructors allocate the list and data object so neither starts null.
 */
using System.Collections.Generic;
public class LevelIDManager 
{
    public List<LevelID> ManagerList;
        
    public LevelIDManager()
    {
        ManagerList = new List<LevelID>();
    }
}
public class LevelID
{
    //ID
    public string ID;
    //数据
    public LevelIDData Data;
        
    public LevelID()
    {
        Data = new LevelIDData();
    }
};
public class LevelIDData
{
    //描述
    public string Des;
    //语法
    public string Grammar;
    //继承随机
    public string InRandom;
    //天空ID
    public string SkyID;
    //剪断ID
    public string CutNums;
}
