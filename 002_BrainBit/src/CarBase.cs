/*
 * Obstacle whose animation is reset from BaseData after setup and then updated with position and
 * state only.
 */
using UnityEngine;

public class CarBase : ObstacleBase
{
    public override void Init()
    {
        base.Init();

        // BaseData must be integer text, or int.Parse throws.
        aniBase.ResetBaseData(int.Parse(this.BaseData));
    }


    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime,pos, state, section);

        aniBase.UpdateBehaviour(pos,state);
    }
}
