/*
 * Spins the object about its local Y axis by SelfRotation degrees on each UpdateBehaviour call, so
 * the spin rate depends on how often it is called.
 */
using UnityEngine;

public class AniSelfRot : AniBase{

    public float SelfRotation = 10;
    public override void Init() {
        base.Init();
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        transform.Rotate(new Vector3(0, SelfRotation, 0));
    }
}
