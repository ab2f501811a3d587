/*
 * Obstacle robot that sets its collider path, passes BaseData parsed as an integer to its
 * animation controller, and updates that controller on every state tick.
 */
using UnityEngine;

public class Robot1Base : ObstacleBase
{
    public override void Init()
    {
        //赋值ColliderNode
        ColliderNode = "Collider/RedRobot/ttm_obstacle_jiqiren01/Collider";
        base.Init();
        aniBase.ResetBaseData(int.Parse(BaseData));
    }
    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime, pos, state, section);
        aniBase.UpdateBehaviour();
    }
}
