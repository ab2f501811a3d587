/*
 * Obstacle robot whose animation controller gets BaseData as an integer and receives the full
 * update arguments on every tick.
 */
using UnityEngine;

public class Robot2Base : ObstacleBase
{
    public override void Init()
    {
        ColliderNode = "Collider/BlueRobot/Bone005/Bone006/Collider";
        base.Init();
        aniBase.ResetBaseData(int.Parse(BaseData));
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime, pos, state, section);
        aniBase.UpdateBehaviour(deltaTime, pos, state, section);
    }

    public override void SetRobotBehaviour(Robot2Behaviour RBehaviour)
    {
        base.SetRobotBehaviour(RBehaviour);
        // Only the Die behaviour turns the colliders off and is forwarded to the animation
        // controller; every other behaviour goes to the base alone.
        if (RBehaviour == Robot2Behaviour.Die)
        {
            SetAllFalseColliderState(false);
            aniBase.SetRobotBehaviour(RBehaviour);
        }
    }
}
