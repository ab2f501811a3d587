/*
 * Monster animation. Init hides the SelfAnimation node and caches the Animation on its first
 * child; StartAni shows the node with that Animation disabled. UpdateBehaviour then follows
 * mBehaviour, starting each clip only on the change into Stand, Run or Die, which curBehaviour
 * tracks. Run also moves the monster on every call.
 */
using UnityEngine;

public class AniMonster : AniBase {
    private static string AniTfName = "SelfAnimation";
    private Transform AniTf;
    private Animation animationMonster;
    private AnimationClip IdleClip;

    /// <summary>
    /// A negative value moves the monster opposite to the target rotation's forward direction.
    /// </summary>
    public float Speed = -50;

    public override void Init() {
        base.Init();
        AniTf = transform.GetChild(0).Find(AniTfName);
        AniTf.gameObject.SetActive(false);
        animationMonster = transform.GetChild(0).Find(AniTfName).GetChild(0).GetComponent<Animation>();
    }

    public override void StartAni() {
        base.StartAni();
        AniTf.gameObject.SetActive(true);
        // Only the Stand branch below enables this Animation again.
        animationMonster.enabled = false;
    }

    public override void UpdateBehaviour() {
        switch (mBehaviour) {
            case MonsterBehaviour.None:
                break;
            case MonsterBehaviour.Stand:
                if (curBehaviour != MonsterBehaviour.Stand) {
                    animationMonster.enabled = true;
                    curBehaviour = MonsterBehaviour.Stand;
                    animationMonster.PlayQueued("Stand", QueueMode.PlayNow);
                }
                break;
            case MonsterBehaviour.Run:
                targetOffV3 = targetQuaternion * Vector3.forward * Speed;
                // Lerp from zero clamps the FIXDEATTIME factor to 0–1. For example, at Speed -50
                // and a factor of 0.02, the monster moves 1 unit backward along its facing on each
                // call.
                transform.position += Vector3.Lerp(Vector3.zero, targetOffV3, FIXDEATTIME);

                if (curBehaviour != MonsterBehaviour.Run) {
                    curBehaviour = MonsterBehaviour.Run;
                    animationMonster.PlayQueued("Run", QueueMode.PlayNow);
                }
                break;
            case MonsterBehaviour.Die:
                if (curBehaviour != MonsterBehaviour.Die) {
                    curBehaviour = MonsterBehaviour.Die;
                    animationMonster.PlayQueued("Die", QueueMode.PlayNow);
                }
                break;
        }
    }
}
