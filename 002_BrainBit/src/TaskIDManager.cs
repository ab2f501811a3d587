/*
 * Holds task records, where each entry's data describes a main task style and count plus compound
 * and mixed task settings. The use flags and counts are kept as strings, not bools or numbers, and
 * the constructors allocate the list and data object.
 */
using System.Collections.Generic;
public class TaskIDManager
{
    public List<TaskID> ManagerList;

    public TaskIDManager()
    {
        ManagerList = new List<TaskID>();
    }
}
public class TaskID
{
    //ID
    public string ID;
    //数据
    public TaskIDData Data;
    
    public TaskID()
    {
        Data = new TaskIDData();
    }
};
public class TaskIDData
{
    //任务风格
    public string TaskStyle;
    //任务数量
    public string TaskCount;
    //融合使用
    public string UseCompound;
    //融合任务风格
    public string CompoundStyle;
    //融合任务数量
    public string CompoundCount;
    //混合使用
    public string UseMany;
    //混合任务风格
    public string ManyStyle;
    //混合任务数量
    public string ManyCount;
    //描述
    public string Des;
}
