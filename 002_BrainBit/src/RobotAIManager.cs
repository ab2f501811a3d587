using System.Collections.Generic;
/// <summary>
/// ManagerList starts empty and is filled as records are read.
/// </summary>
public class RobotAIManager
{
    //读取记录
    public List<RobotAI> ManagerList;

    public RobotAIManager()
    {
        ManagerList = new List<RobotAI>();
    }
}
/// <summary>
/// 机器人AI
/// </summary>
public class RobotAI
{
    //ID
    public string ID;
    //数据
    public RobotAIData Data;

    public RobotAI()
    {
        // Data is created up front so Action can be set directly.
        Data = new RobotAIData();
    }
}
/// <summary>
/// 机器人AI详细数据
/// </summary>
public class RobotAIData
{
    //动作
    public string Action;
}
/// <summary>
/// 机器人动作
/// </summary>
public class RobotAction
{
    //类型
    public string Type;
    //参数
    public string Parameter;
}
