/*
 * PointClass holds one waypoint path parsed from configuration. PointGroupBase looks up the group
 * keyed by BaseData in CfgCollectorManager and turns each entry into a PointClass. It then either
 * returns them all, or returns the point list of the path whose first point lies nearest a given
 * position. Both methods return null when BaseData has no group.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class PointClass
{
    public string Des;
    public List<Vector3> ListV3;
    public List<int> ListAction;
    public int MarkPath;
    public float MarkDegree;
    public float MarkSpeed;
}

public class PointBase : PropBase 
{
    
}


public class PointGroupBase : PointBase
{
    public List<PointClass> GetPointList_Group()
    {

        List<PointClass> list = new List<PointClass>();

        CfgCollectorManager CC = CfgCollectorManager.Instance;
        if (CC.pWayPointIDGroupEditor.ContainsKey(BaseData))
        {
            WayPointIDGroupData wayPointIDGroupData = CC.pWayPointIDGroupEditor[BaseData];
            foreach (WayPointIDData wayPointIDData in wayPointIDGroupData.Data)
            {
                PointClass pc = new PointClass();
                pc.Des = wayPointIDData.Des;
                pc.ListV3 = AnalyzeOrder.StrToV3(wayPointIDData.Grammar, transform);
                pc.ListAction = AnalyzeOrder.StrToAction(wayPointIDData.GrammarAction);
                pc.MarkPath = int.Parse(wayPointIDData.MarkPath);
                // Using the invariant culture makes a value like 1.5 parse the same way under
                // every system locale.
                pc.MarkDegree = float.Parse(wayPointIDData.MarkDegree, CultureInfo.InvariantCulture);
                pc.MarkSpeed = float.Parse(wayPointIDData.MarkSpeed, CultureInfo.InvariantCulture);
                list.Add(pc);
            }
            return list;
        }
        else
        {
            return null;
        }
    }

    public List<Vector3> GetPointList_Class(Vector3 pos)
    {

        List<PointClass> list = new List<PointClass>();

        CfgCollectorManager CC = CfgCollectorManager.Instance;
        if (CC.pWayPointIDGroupEditor.ContainsKey(BaseData))
        {
            WayPointIDGroupData wayPointIDGroupData = CC.pWayPointIDGroupEditor[BaseData];
            foreach (WayPointIDData wayPointIDData in wayPointIDGroupData.Data)
            {
                PointClass pc = new PointClass();
                // Des is not copied here, because only the point lists are returned.
                pc.ListV3 = AnalyzeOrder.StrToV3(wayPointIDData.Grammar, transform);
                pc.ListAction = AnalyzeOrder.StrToAction(wayPointIDData.GrammarAction);
                pc.MarkPath = int.Parse(wayPointIDData.MarkPath);
                pc.MarkDegree = float.Parse(wayPointIDData.MarkDegree, CultureInfo.InvariantCulture);
                pc.MarkSpeed = float.Parse(wayPointIDData.MarkSpeed, CultureInfo.InvariantCulture);
                list.Add(pc);
            }

            int idx = 0;
            // A path whose first point is 100 or more away can never win. If no path is closer,
            // idx stays 0 and the first path is returned.
            float dis = 100;

            // Every path, including the last, is compared.
            for (int j = 0; j < list.Count; j++)
            {
                // For example, with first points 120, 30 and 45 away, j 1 is chosen with dis 30
                // and the 45 entry loses.
                float dd = Vector3.Distance(list[j].ListV3[0], pos);
                if (Mathf.Abs(dd) < dis)
                {
                    idx = j;
                    dis = dd;
                }
            }

            // This fails only when the group has no entries. In that case idx is 0 and null is
            // returned.
            if (list.Count > idx)
            {
                return list[idx].ListV3;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

}
