/*
 * Holds one monster configuration row and parses a packed material string into up to three
 * resource paths. MonsterMaterial splits its input once in the constructor and exposes the results
 * by position through three properties.
 */
using System;
using System.Collections.Generic;

public class MonsterData : ConfigDataT<MonsterData>
{
    #region 
    public static readonly string fileName;
    static MonsterData() { fileName = "Data/XML/MonsterData"; }
    #endregion

    public MonsterData()
    {

    }

    public int id { get; set; }
    //名字
    public string name { get; set; }

    //种类
    public string type { get; set; }

    //死亡特效
    public string dieEffect { get; set; }

    //移动速度
    public int moveSpeed { get; set; }

    //攻击角色范围
    public int attackPlayerDist { get; set; }

    //击杀该怪物获得积分
    public int killScore { get; set; }

    //受伤检测范围
    public int hurtDist { get; set; }

    public int Hurt { get; set; }

    //资源列表
    public string material { get; set; }

    public int Hp { get; set; }
}


public class MonsterMaterial
{
    List<string> details;
    public MonsterMaterial(string text)
    {
        details = new List<string>();
        // Segments are '|'-separated label:path pairs, and only the part after the first ':' is
        // kept. For example, "a:x|b:y" stores x then y, and a segment without ':' throws.
        string[] tempStrs = text.Split("|"[0]);
        for(int i = 0; i < tempStrs.Length; i++)
        {
            string[] singleDetailStrs = tempStrs[i].Split(":"[0]);
            details.Add(singleDetailStrs[1]);
        }
    }

    public string NormalPath
    {
        get
        {
            // Each path property returns an empty string when the text held fewer segments than
            // its position.
            if (details.Count > 0)
            {
                return details[0];
            }
            return string.Empty;
        }
    }

    public string InjuryPath
    {
        get
        {
            if (details.Count > 1)
            {
                return details[1];
            }
            return string.Empty;
        }
    }

    public string WalkPath
    {
        get
        {
            if (details.Count > 2)
            {
                return details[2];
            }

            return string.Empty;
        }
    }
}
