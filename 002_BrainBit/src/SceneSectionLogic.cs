/*
 * Base class for the section logics. It holds a SectionLogic in sLogic and forwards update, prop,
 * road and recycle calls to it. Init is empty here, so a subclass has to assign sLogic and set
 * SectionStateFlag to true before any call reaches sLogic.
 */
using UnityEngine;

public abstract class SceneSectionLogic
{
    protected SectionLogic sLogic;
    /// <summary>
    /// This flag gates only SectionLogicUpdate, and this class only ever sets it to false, in
    /// ClearSectionLogic.
    /// </summary>
    protected bool SectionStateFlag;

    public virtual void Init(int level = 0, int baseData = 0)
    {

    }

    public virtual void SectionLogicUpdate(Vector3 pos, int state)
    {
        if(!SectionStateFlag)
        {
            return;
        }

        sLogic.SectionUpdate(pos, state);
    }

    public virtual void ClearSectionLogic()
    {
        SectionStateFlag = false;
        // ClearSectionLogic is the only method here that checks sLogic for null; the other
        // forwarders dereference it directly.
        if (sLogic != null)
        {
            sLogic.RecycleAll();
            sLogic.ClearSection();
        }
    }

    public virtual void ChangeRPDistance(float minusZ)
    {
        sLogic.ChangeRoadPropData(minusZ);
    }

    public virtual void ClearRoleRoundProps(Vector3 pos, float x)
    {
        sLogic.ClearAroundProps(pos, x);
    }

    public virtual void CreateProps(Vector3 pos, string key)
    {
        sLogic.CreateProps(pos, key);
    }

    public virtual void NextRoad()
    {
        sLogic.RoadLogic_NextRoad();
    }

    public virtual void PropRecycle(GameObject go)
    {
        sLogic.PropRecycle(go);
    }

    public virtual Transform AddProp(string name, string path, Vector3 pos)
    {

        return sLogic.AddProp(name, path, pos);
    }

    public virtual Transform AddBullet(string name, string path, Vector3 pos)
    {

        return sLogic.AddBullet(name, path, pos);
    }
}
