/*
 * Holds waypoint records whose grammar text Init parses once into runtime lists of positions and
 * per-point actions. Init must run before the getters, which return null until then. Actions come
 * from a parallel '|'-separated string and fall back to zeros when that string is absent or its
 * count does not match.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class WayPointIDManager
{
    public List<WayPointID> ManagerList;

    public WayPointIDManager()
    {
        ManagerList = new List<WayPointID>();
    }
}
public class WayPointID
{
    //ID
    public string ID;
    //数据
    public WayPointIDData Data;

    public WayPointID()
    {
        Data = new WayPointIDData();
    }
}
public class WayPointIDData
{
    //描述
    public string Des;
    //语法
    public string Grammar;
    //语法动作
    public string GrammarAction;
    //标记路线:竖直方向|横向方向
    public string MarkPath;
    //标记角度:正常,拐|正常,拐
    public string MarkDegree;
    //标记速度
    public string MarkSpeed;
    //位置矢量3集合
    private List<Vector3> PosV3List;
    //位置动作集合(0.否|1.开始|2.结束)
    private List<int> PosActionList;
    //语法集合
    private string[] GrammarList;
    //语法动作集合
    private string[] GrammarActionList;
    //单POS详细数据字节大小
    private const int V3CharCount = 3;
    /// <summary>
    /// 初始化(仅在读取文件时进行一次初始化操作)
    /// </summary>
    public void Init()
    {
        PosV3List = new List<Vector3>();
        //进行语法分析
        GrammarList = Grammar.Split('|');
        //循环读取Grammar数据，得到位置矢量3集合
        for (int i = 0; i < GrammarList.Length; i++)
        {
            // Each '|' segment with exactly three '*' parts becomes a position and other segments
            // are skipped, so PosV3List can be shorter than GrammarList.
            string[] tmpvGrammarList = GrammarList[i].Split('*');
            if (tmpvGrammarList.Length == WayPointIDData.V3CharCount)
            {
                PosV3List.Add(new Vector3(float.Parse(tmpvGrammarList[0], CultureInfo.InvariantCulture), float.Parse(tmpvGrammarList[1], CultureInfo.InvariantCulture), float.Parse(tmpvGrammarList[2], CultureInfo.InvariantCulture)));
            }
        }
        //定义语法动作列表
        PosActionList = new List<int>();
        //默认添加路点语法动作
        if (this.GrammarAction == null || this.GrammarAction.Equals(string.Empty))
        {
            // With no action text, every grammar segment gets action 0, keeping one action per
            // segment.
            for (int i = 0; i < GrammarList.Length; i++)
            {
                PosActionList.Add(0);
            }
        }
        else
        {
            GrammarActionList = this.GrammarAction.Split('|');
            for (int i = 0; i < GrammarList.Length; i++)
            {
                // Actions are used only when their count equals the segment count: Grammar
                // "0*0*0|1*0*5" with "1|2" gives [1,2], but with "1" it gives [0,0].
                if (GrammarActionList.Length == GrammarList.Length)
                {
                    // int.Parse throws on any action value that is not an integer.
                    PosActionList.Add(int.Parse(GrammarActionList[i]));
                }
                else
                {
                    PosActionList.Add(0);
                }
            }
        }
    }
    /// <summary>
    /// 获取运行时数据
    /// </summary>
    /// <returns></returns>
    public List<Vector3> GetPosV3List()
    {
        return PosV3List;
    }
    /// <summary>
    /// 获取运行时数据
    /// </summary>
    /// <returns></returns>
    public List<int> GetPosActionList()
    { 
        return PosActionList;
    }
}
