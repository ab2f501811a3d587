/*
 * Holds light-map editor records as a list of ID-plus-data entries, where every data field, lock
 * and enum included, is a raw string. The constructors allocate the list and each entry's data
 * object, so neither starts null.
 */
using System.Collections.Generic;
public class LightMapEditorManager 
{
    public List<LightMapEditor> ManagerList;
	
    public LightMapEditorManager()
    {
        ManagerList = new List<LightMapEditor>();
    }
}
public class LightMapEditor
{
    //ID
    public string ID;
    //数据
    public LightMapEditorData Data;
	
    public LightMapEditor()
    {
        Data = new LightMapEditorData();
    }
};
public class LightMapEditorData
{
    //预制体路径
    public string LightScenePath;
    //预制体名称
    public string LightSceneName;
    //路面路径
    public string LightPrefabPath;
    //路面名称
    public string LightPrefabName;
    //寻址路径
    public string RoadPrefabPath;
    //出现锁
    public string Lock;
    //描述
    public string Des;
    //枚举
    public string Enum;
}
