/*
 * Adds, on top of AniSelfSuck's pull and scaling, a spin about the local Y axis by SelfRotation
 * degrees on each update.
 */
using UnityEngine;

public class AniSelfSuckRot : AniSelfSuck {

    public float SelfRotation = 10;

    public override void Init() {
        base.Init();
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) {
        base.UpdateBehaviour(deltaTime, pos, state, section);

        transform.Rotate(new Vector3(0, SelfRotation, 0));
    }
}
