/*
 * On a Die request, sets the death flag with a random tilt so that AniActBase's update flings and
 * spins the object away, and queues the idle clip.
 */
using UnityEngine;
/// <summary>
/// 测试机械动物.
/// </summary>
public class AniCrab : AniActBase
{
   
    public override void SetRobotBehaviour(Robot2Behaviour RBehaviour)
    {
        base.SetRobotBehaviour(RBehaviour);
        if (RBehaviour == Robot2Behaviour.Die)
        {
            DieFlag = true;
            mDieDir = new Vector3(-UnityEngine.Random.Range(5f, 7f), UnityEngine.Random.Range(10f, -10f), 0);
            curRobotBehaviour = Robot2Behaviour.Idle;
            ColliderAni.PlayQueued(IdleName, QueueMode.CompleteOthers);
        }
    }
}
