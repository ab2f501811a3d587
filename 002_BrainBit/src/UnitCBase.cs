/*
 * Unit that uses CLogic and a looping waypoint list; MovePath moves on to the next point once
 * MoveToPoint reports arrival, wrapping back to the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitCBase : UnitBase
{
    public List<Vector3> subPath = new List<Vector3>();
    int subPathCount;
    int subWaypointID;

    public override void Init()
    {
        base.Init();
        logic = new CLogic();
        logic.Init(transform);
        subWaypointID = 0;
        // The path length is cached here, so points added to subPath later are never visited.
        subPathCount = subPath.Count;
    }

    public override void UpdateSectionState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateSectionState(deltaTime, pos, state, section);
    }

    void MovePath()
    {
        // subPath must hold at least one point, or the index lookup throws.
        if (MoveToPoint(subPath[subWaypointID]))
        {
            subWaypointID++;
            if (subWaypointID >= subPathCount)
                subWaypointID = 0;
        }
    }

    private bool MoveToPoint(Vector3 point)
    {
        Vector3 curTarPoint = transform.position;

        float sqrdistance = Vector3.Distance(point, curTarPoint);

        // Arrival means within 0.005 units; otherwise the method only turns toward the point, and
        // only while speed is positive.
        if (sqrdistance < 0.005f)
            return true;

        if (logic.GetSpeed() > 0)
        {
            Quaternion _lookRotation = Quaternion.LookRotation((point - curTarPoint));

            transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, logic.GetRotate() * ITEMTIME);
        }

        return false;
    }
}
