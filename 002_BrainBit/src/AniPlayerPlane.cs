/*
 * Player plane that builds its PlaneLogic from fixed bullet, speed and life settings. Each update
 * it works on a local copy of the position: it moves toward the target, fires, updates its
 * direction, and then writes the position back.
 */
using UnityEngine;

public class AniPlayerPlane : AniPlaneBase {

    public override void Init() {
        PlaneLogicInit init = new PlaneLogicInit();
        init.BulletID = "40052";
        init.BulletPath = "Prefabs/GameScene/Prop/ERBox01";
        init.BulletIntervarl = 0.4f;
        init.Direction = Vector3.forward;
        init.Speed = 2;
        init.Life = 10;
        init.MaxLife = 10;
        init.ExplosionEnergy = 100;
        pLogic = new PlaneLogic();
        pLogic.Init(init);

        // ShotPoint must be a node under the first child; pLogic has to exist before this call.
        pLogic.InitShotPoint(transform.GetChild(0).Find("ShotPoint"));
    }

    public override void UpdateBehaviour() {
        base.UpdateBehaviour();
        Vector3 pos = transform.position;

        //移动
        pLogic.MoveToTarget(ref pos);
        //射击
        pLogic.Shot(pos);
        //方向
        pLogic.MoveDirection(ref pos);

        transform.position = pos;
    }

    public override void SetTargetPos(Vector3 pos) {
        pLogic.SetTheTarget(pos);
    }

    public override void Recycle() {
        // Hides this plane and asks PlanePlayer to recycle the wingmen.
        gameObject.SetActive(false);
        PlanePlayer.Instance.RecycleWingmans();
    }
}
