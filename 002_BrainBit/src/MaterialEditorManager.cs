/*
 * Holds material editor records, each an ID with data naming a material path plus its original and
 * new shader, all as strings. The constructors allocate the list and data object up front.
 */
using System.Collections.Generic;
public class MaterialEditorManager 
{
    public List<MaterialEditor> ManagerList;
	
    public MaterialEditorManager()
    {
        ManagerList = new List<MaterialEditor>();
    }
}
public class MaterialEditor
{
    //ID
    public string ID;
    //数据
    public MaterialEditorData Data;
	
    public MaterialEditor()
    {
        Data = new MaterialEditorData();
    }
};
public class MaterialEditorData
{
    //材质路径
    public string MaterialPath;
    //材质原始shader
    public string MaterialOrgShader;
    //材质的新shader
    public string MaterialNewShader;
    //出现锁
    public string Lock;
    //描述
    public string Des;
}
