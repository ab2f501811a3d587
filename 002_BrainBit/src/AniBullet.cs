/*
 * Moves a bullet on each update by ShotDirection × 20 × 0.01, so an unnormalized direction changes
 * its speed. Init skips the base setup, and ExplosionEnergy reports DamageValue as collision
 * damage.
 */
using UnityEngine;

/// <summary>
/// 子弹AI执行脚本.
/// </summary>
public class AniBullet : AniBase
{
    private float Speed = 20;   //速度
    private Vector3 ShotDirection;   //射出的方向
    public float DamageValue;   //伤害值

    public override void Init() 
    {
    }

    public void SetDirection(Vector3 dir) 
    {
        ShotDirection = dir;
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        targetOffV3 = ShotDirection * Speed;
        Vector3 temp = Vector3.Lerp(Vector3.zero, targetOffV3, FIXDEATTIME);
        transform.position += temp;
    }

    public override float ExplosionEnergy()
    {
        return DamageValue;
    }
}
