/*
 * Keeps loading tips as a list of entries, each an ID with a data object carrying one tip string;
 * the constructors allocate both.
 */
using System.Collections.Generic;
public class LoadTipManager 
{
    public List<LoadTipID> ManagerList;
	    
    public LoadTipManager()
    {
        ManagerList = new List<LoadTipID>();
    }
}
public class LoadTipID
{
    //ID
    public string ID;
    //数据
    public LoadTipData Data;
	    
    public LoadTipID()
    {
        Data = new LoadTipData();
    }
};
public class LoadTipData
{
    //Tip
    public string Tip;
}
