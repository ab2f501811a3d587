/*
 * Hides this obstacle's GameObject once AniBase's ActionAni has run.
 */
using UnityEngine;

public class AniObstacleHide :AniBase {

    public override void ActionAni(float time) {
        base.ActionAni(time);

        gameObject.SetActive(false);
    }
}
