/*
 * Crab item that enables one fixed collider node and initialises its colliders from type and
 * BaseData. It then forwards each step to the animation component.
 */
using UnityEngine;

public class CrabBase : ItemBase 
{
    Transform tfCollision;
   
    public override void Init()
    {
        // This must be set before InitCollider runs, because InitCollider looks this path up under
        // the first child.
        this.ColliderNode = "Collider/zzx_Crab/Bone001/Collider";
        base.Init();

        aniBase.InitType(this.type);
        aniBase.ResetBaseData(int.Parse(this.BaseData));
        this.InitCollider();
    }


    protected override void UpdateState(float deltaTime, Vector3 pos,int state, int section)
    {
        base.UpdateState(deltaTime,pos, state, section);
        aniBase.UpdateBehaviour(deltaTime,pos, state, section);
    }

    public override void SetRobotBehaviour(Robot2Behaviour RBehaviour)
    {
        base.SetRobotBehaviour(RBehaviour);
    }

    private void InitCollider()
    {

        //组1 全开
        this.tfCollision = this.transform.GetChild(0).Find(ColliderNode);
        // A missing node is skipped, which leaves tfCollision null so that
        // SetAllFalseColliderState does nothing.
        if (this.tfCollision != null)
        {
            this.tfCollision.gameObject.SetActive(true);
            BaseCollider[] dp = this.tfCollision.GetComponentsInChildren<BaseCollider>();

            if (dp != null && dp.Length > 0)
            {
                foreach (BaseCollider collider in dp)
                {
                    collider.Init(this.type, 0, this.BaseData, 0);
                }
            }
        }
    }

    /// <summary>
    /// Deactivates the whole node found by InitCollider, switching off every collider under it at
    /// once.
    /// </summary>
    protected void SetAllFalseColliderState(bool flag)
    {

        if (tfCollision != null)
        {
            this.tfCollision.gameObject.SetActive(false);
        }
    }
}
