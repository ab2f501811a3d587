/*
 * Holds property-group editor records, each an ID with a Detail object carrying description, style
 * and lock strings plus one unit data group.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
/// <summary>
/// 属性组编辑器
/// </summary>
public class PropGroupEditorManager
{
    public List<PropGroupEditor> ManagerList;
    
    public PropGroupEditorManager()
    {
        ManagerList = new List<PropGroupEditor>();
    }

}
/// <summary>
/// 属性组编辑器
/// </summary>
public class PropGroupEditor
{
    //ID
    public string ID;
    //数据
    public PropGroupEditorData Detail;

    public PropGroupEditor()
    {
        Detail = new PropGroupEditorData();
    }
}
/// <summary>
/// 属性组编辑器明细
/// </summary>
public class PropGroupEditorData
{
    //描述
    public string Des;
    //风格
    public string Style;
    //锁定
    public string Lock;
    //组信息
    public UnitInfoDataGroup DataGroup;
    public PropGroupEditorData()
    {
        // Created here, so DataGroup starts non-null, with an empty member list and a zero
        // transform until its Init is called.
        DataGroup = new UnitInfoDataGroup();
    }
}
