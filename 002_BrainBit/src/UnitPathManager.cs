/*
 * Holds unit path records; each data object stores path type, custom type, route, direction
 * settings, interval points, grid cost and description as strings, and can be copied field by
 * field.
 */
using System.Collections.Generic;
public class UnitPathManager 
{
    public List<UnitPath> ManagerList;
	    
    public UnitPathManager()
    {
        ManagerList = new List<UnitPath>();
    }
}
public class UnitPath
{
    //ID
    public string ID;
    //数据
    public UnitPathData Data;
	    
    public UnitPath()
    {
        Data = new UnitPathData();
    }
};
public class UnitPathData
{
    //路线类型
    public string Type;
    //定制类型(Normal：普通)(Custom：定制)
    public string CType;
    //路线
    public string Path;
    //属性:竖直方向(right:右)(left:左)|横向方向(foreward:向前)(behind:向后)
    public string Use;
    //间隔点:竖直方向|横向方向
    public string Amo;
    //栅格消耗
    public string Consumption;
    //描述
    public string Des;

    /// <summary>
    /// Copies the argument, not this instance: a.Clone(b) returns a new object with b's seven
    /// fields and never reads a; data must be non-null.
    /// </summary>
    public UnitPathData Clone(UnitPathData data)
    {
        return new UnitPathData
        {
            Type = data.Type,
            CType = data.CType,
            Path = data.Path,
            Use = data.Use,
            Amo = data.Amo,
            Consumption=data.Consumption,
            Des = data.Des
        };
    }
}
