/*
 * Wingman plane whose fixed PlaneLogic settings are weaker than the player plane's. Each update it
 * places itself at the given position plus a stored offset and fires from there.
 */
using UnityEngine;

public class AniWingmanPlane : AniPlaneBase {
    private Vector3 offsetV3;

    public override void Init() {
        PlaneLogicInit init = new PlaneLogicInit();
        init.BulletID = "40052";
        init.BulletPath = "Prefabs/GameScene/Prop/ERBox01";
        init.BulletIntervarl = 0.8f;
        init.Direction = Vector3.forward;
        init.Speed = 1;
        init.Life = 3;
        init.MaxLife = 3;
        init.ExplosionEnergy = 10;
        pLogic = new PlaneLogic();
        pLogic.Init(init);

        pLogic.InitShotPoint(transform.GetChild(0).Find("ShotPoint"));
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) {
        base.UpdateBehaviour(deltaTime, pos, state, section);

        transform.position = pos + offsetV3;

        pLogic.Shot(transform.position);
    }

    public override void SetTargetPos(Vector3 pos) {
        base.SetTargetPos(pos);
        // The value is kept as a follow offset, not a destination. For example, (2, 0, 0) keeps
        // the wingman 2 units along +x from the position given to UpdateBehaviour.
        offsetV3 = pos;
    }

    public override void Recycle() {
        gameObject.SetActive(false);
        // Hides this wingman and asks PlanePlayer to destroy it by NameID.
        PlanePlayer.Instance.DestroyWingman(NameID);
    }
}
