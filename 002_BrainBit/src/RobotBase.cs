/*
 * Obstacle robot that passes BaseData, parsed as an integer, to its animation.
 */
using UnityEngine;

public class RobotBase : ObstacleBase
{
    public override void Init()
    {
        base.Init();
        aniBase.ResetBaseData(int.Parse(BaseData));
    }
}
