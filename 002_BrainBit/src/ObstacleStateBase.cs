/*
 * Obstacle that, after ObstacleBase setup, also initialises the BaseColliders under its ColliderN
 * node with its type and BaseData and keeps them in baseColliderN.
 */
using UnityEngine;

public class ObstacleStateBase : ObstacleBase
{

    public override void Init()
    {
        base.Init();

        Transform tfCollision = this.transform.GetChild(0).Find(ColliderNNode);
        if (tfCollision != null)
        {
            baseColliderN = tfCollision.GetComponentsInChildren<BaseCollider>();
            if (baseColliderN != null && baseColliderN.Length > 0)
            {
                foreach (BaseCollider bc in baseColliderN)
                {
                    bc.Init(type, 0, this.BaseData, 0);
                }
            }
        }
    }
}
