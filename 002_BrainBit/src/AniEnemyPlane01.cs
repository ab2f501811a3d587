/*
 * Sets up PlaneLogic in Init with the same values and shot point as AniEnemyPlane, but each update
 * only moves the plane. The position goes through MoveDirection by reference and is written back,
 * with no call to Shot. Recycle simply deactivates the object.
 */
using UnityEngine;
/// <summary>
/// 测试敌方飞机ai.
/// </summary>
public class AniEnemyPlane01 : AniPlaneBase
{
    public override void Init()
    {
        PlaneLogicInit chara = new PlaneLogicInit();
        chara.BulletID = "40195";
        chara.BulletPath = "Prefabs/GameScene/Prop/EEBox01";
        chara.BulletIntervarl = 0.8f;
        chara.Direction = Vector3.back;
        chara.Speed = 1.0f;
        chara.Life = 3;
        chara.MaxLife = 3;
        chara.ExplosionEnergy = 10;
        pLogic = new PlaneLogic();
        pLogic.Init(chara);
        pLogic.InitShotPoint(transform.GetChild(0).Find("ShotPoint"));
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        Vector3 targetPos = transform.position;          
        pLogic.MoveDirection(ref targetPos);
        transform.position = targetPos;
    }

    public override void Recycle()
    {
        gameObject.SetActive(false);
    }
}
