/*
 * Trigger that supplies lists of world positions. They come either from children named Point under
 * its first child, or from a config string keyed by BaseData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class PositionBase : TriggerBase
{

    private const string PositionName = "Point";
    public string Name;


    public override void Init()
    {
        base.Init();
    }

    public List<Vector3> GetPositionList()
    {
        int count = transform.GetChild(0).childCount;
        List<Vector3> listPos = new List<Vector3>();
        for (int i = 0; i < count; i++)
        {
            Transform para = transform.GetChild(0).GetChild(i);
            // The name must match exactly. Other children are ignored, and the list keeps child
            // order.
            if (para.name.Equals(PositionName))
            {
                listPos.Add(para.position);
            }
        }

        return listPos;
    }

    public List<Vector3> GetPositionList_Point()
    {
        List<Vector3> listPos = new List<Vector3>();

        string str = CfgCollectorManager.Instance.pRebornIDEditor[BaseData].Grammar;

        return this.StrToV3(str);
    }


    private List<Vector3> StrToV3(string str)
    {
        List<Vector3> list = new List<Vector3>();
        // The format is x*y*z entries joined by |, each offset by this object's position. For
        // example, 1*0*2|0*0*5 at (10,0,100) gives (11,0,102) and (10,0,105).
        string[] strList = str.Split('|');
        for (int i = 0; i < strList.Length; i++)
        {
            string[] strVs = strList[i].Split('*');
            list.Add(new Vector3(float.Parse(strVs[0], CultureInfo.InvariantCulture), float.Parse(strVs[1], CultureInfo.InvariantCulture), float.Parse(strVs[2], CultureInfo.InvariantCulture)) + this.transform.position);
        }
        return list;
    }
}
