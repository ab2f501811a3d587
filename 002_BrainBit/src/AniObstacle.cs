/*
 * Obstacle animation that adds nothing beyond AniBase's own Init.
 */
using UnityEngine;

public class AniObstacle : AniBase {
    public override void Init() {
        base.Init();
    }
}
