/*
 * Item-based robot that sets its collider path, initialises its animation from type and BaseData,
 * and then activates and sets up every BaseCollider found under that path.
 */
using UnityEngine;

public class Robot3Base : ItemBase
{
    private Transform tfCollision;

    public override void Init()
    {
        ColliderNode = "Collider/BlueRobot/Bone005/Collider";
        base.Init();
        aniBase.InitType(type);
        // int.Parse throws if BaseData is not a whole number.
        aniBase.ResetBaseData(int.Parse(BaseData));
        InitCollider();
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime, pos, state, section);
        aniBase.UpdateBehaviour(deltaTime, pos, state, section);
    }
    public override void SetRobotBehaviour(Robot2Behaviour RBehaviour)
    {
        base.SetRobotBehaviour(RBehaviour);
    }
    #region Collider
    private void InitCollider()
    {
        // ColliderNode is searched for under the first child; if the node is missing, collider
        // setup is skipped entirely.
        tfCollision = transform.GetChild(0).Find(ColliderNode);
        if (tfCollision != null)
        {
            tfCollision.gameObject.SetActive(true);
            BaseCollider[] arryBaseCollider = tfCollision.GetComponentsInChildren<BaseCollider>();
            if (arryBaseCollider != null && arryBaseCollider.Length > 0)
            {
                foreach (BaseCollider collider in arryBaseCollider)
                {
                    // Each collider gets this item's type and the raw BaseData string, with zero
                    // in the other two arguments.
                    collider.Init(type, 0, BaseData, 0);

                }
            }
        }
    }
    protected void SetAllFalseColliderState(bool flag)
    {
        // Hides the whole collider root, if it was found.
        if (tfCollision != null)
            tfCollision.gameObject.SetActive(false);
    }
    #endregion
}
