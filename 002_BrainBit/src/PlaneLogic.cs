/*
 * Holds the shooting and movement logic of one plane, configured by a PlaneLogicInit record.
 * InitShotPoint caches the local positions of the spawn-point children. The Shot methods spawn
 * bullets through PlaneSectionManager, either at those points or fanned out over fixed direction
 * sets, and all of them are throttled by one shared cooldown counter. Movement either eases toward
 * a target given to SetTheTarget or steps along the configured direction, and Damage subtracts
 * from the record's Life. Each call advances time by a fixed 0.01 step, not by frame time.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bullet and motion settings for a plane; PlaneLogic.Damage decreases Life on this object itself,
/// so the caller's instance changes.
/// </summary>
public class PlaneLogicInit
{
    public string BulletID;
    public string BulletPath;
    public float BulletIntervarl;
    public Vector3 Direction;
    public float Speed;
    public float Life;
    public float MaxLife;
    public float ExplosionEnergy;

    /// <summary>
    /// Velocity per unit of time; with Direction (0,0,1) and Speed 50 it returns (0,0,50).
    /// </summary>
    public Vector3 MoveDirection()
    {
        return Direction * Speed;
    }
}

public class PlaneLogic
{
    /// <summary>
    /// 电磁片初始化参数
    /// </summary>
    private PlaneLogicInit logicInit;
    private const float MinDistance = 1f;

    private Transform ShotTfParent;
    private List<Vector3> ShotListPos;
    private const string PointName = "Point";

    /// <summary>
    /// Sentinel meaning no move target; a target placed exactly at (0,0,-100) is treated as none.
    /// </summary>
    private static Vector3 EmptyV3 = new Vector3(0, 0, -100);
    private Vector3 moveToPos = EmptyV3;
    private float moveStrength = 5f;

    private float CurrentShotTime = 0;
    /// <summary>
    /// Fixed time step added on each call, by both the cooldown and the movement code.
    /// </summary>
    private const float FIXDEATTIME = 0.01f;
    private Vector3 offset;

    public void Init(PlaneLogicInit init)
    {
        // Keeps the reference rather than a copy, and restarts the cooldown so the next shot waits
        // a full interval.
        logicInit = init;
        CurrentShotTime = 0;
    }

    /// <summary>
    /// 初始化射击点
    /// </summary>
    /// <param name="shotTf"></param>
    /// <returns></returns>
    public List<Vector3> InitShotPoint(Transform shotTf)
    {
        // Must run before Shot, which iterates ShotListPos and would throw while it is null. Only
        // direct children named exactly Point count, so an empty result makes Shot fire nothing.
        ShotListPos = new List<Vector3>();
        //将所有localPosition 扔到列表中 后面射击时直接用 不用每次射击循环找出来 
        int len = shotTf.childCount;
        for (int i = 0; i < len; i++)
        {
            Transform t = shotTf.GetChild(i);
            if (t.name.Equals(PointName))
            {
                ShotListPos.Add(t.localPosition);
            }
        }
        return ShotListPos;
    }

    /// <summary>
    /// 移动飞机至指定位置
    /// </summary>
    /// <param name="pos"></param>
    public void MoveToTarget(ref Vector3 pos)
    {
        if (moveToPos != EmptyV3)
        {
            // The Lerp factor is 0.01 * 5 = 0.05, so each call covers 5% of the remaining gap: a
            // target 20 units away is then 19 away, then 18.05, and so on.
            pos = Vector3.Lerp(pos, moveToPos, FIXDEATTIME * moveStrength);
            // Once within 1 unit the target is cleared, and later calls leave pos unchanged.
            if (Vector3.Distance(pos, moveToPos) < MinDistance)
            {
                moveToPos = EmptyV3;
            }
        }
    }

    /// <summary>
    /// 设置飞机将向指定地点移动
    /// </summary>
    /// <param name="pos"></param>
    public void SetTheTarget(Vector3 pos)
    {
        moveToPos = pos;
    }

    /// <summary>
    /// 射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot(Vector3 pos)
    {
        Shot(pos, Vector3.zero);
    }

    public void Shot(Vector3 pos, Vector3 targetPos, int type = 0)
    {
        // Cooldown: each call at or below the interval adds 0.01. The first call after the counter
        // passes BulletIntervarl fires and resets it, so an interval of 0.05 gives roughly one
        // volley every seven calls.
        if (CurrentShotTime <= logicInit.BulletIntervarl)
        {
            CurrentShotTime += FIXDEATTIME;
        }
        else
        {
            CurrentShotTime = 0;
            foreach (Vector3 v3 in ShotListPos)
            {
                Transform trans = PlaneSectionManager.Instance.AddBullet(logicInit.BulletID, logicInit.BulletPath, v3 + pos);
                AniBullet bullet = trans.GetComponent<AniBullet>();

                if (bullet != null)
                {
                    switch (type)
                    {
                        case 0:
                            bullet.SetDirection(logicInit.Direction);
                            break;
                        case 1:
                            // Aims from the plane position, not from each spawn point, so all
                            // bullets of a volley fly parallel; a type other than 0 or 1 leaves
                            // each bullet's direction unset.
                            bullet.SetDirection((targetPos - pos).normalized);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 4方向射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_4D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_4D, pos);
    }

    /// <summary>
    /// 8方向射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_8D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_8D, pos);
    }

    /// <summary>
    /// 12方向射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_12D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_12D, pos);
    }

    /// <summary>
    /// 16方向射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_16D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_16D, pos);
    }

    /// <summary>
    /// 20方向射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_20D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_20D, pos);
    }

    /// <summary>
    /// 24方向射击
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_24D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_24D, pos);
    }

    /// <summary>
    /// 64方向射击  暂定
    /// </summary>
    /// <param name="pos"></param>
    public void Shot_64D(Vector3 pos)
    {
        Shot_Direction(VectorDirection.V_64D, pos);
    }
    private void Shot_Direction(Vector3[] V3_Dir, Vector3 pos)
    {
        if (CurrentShotTime <= logicInit.BulletIntervarl)
        {
            CurrentShotTime += FIXDEATTIME;
        }
        else
        {
            CurrentShotTime = 0;
            // Spawns one bullet per direction vector at pos itself, ignoring the cached spawn
            // points; CurrentShotTime is shared with Shot, so mixing the two methods shares one
            // cooldown.
            foreach (Vector3 _DirV3 in V3_Dir)
            {
                Transform trans = PlaneSectionManager.Instance.AddBullet(logicInit.BulletID, logicInit.BulletPath, pos);
                AniBullet bullet = trans.GetComponent<AniBullet>();

                if (bullet != null)
                {
                    bullet.SetDirection(_DirV3.normalized);
                }
            }
        }
    }

    /// <summary>
    /// 飞机移动
    /// </summary>
    /// <param name="pos"></param>
    public void MoveDirection(ref Vector3 pos)
    {
        // A Lerp from zero with t = 0.01 gives one hundredth of the velocity: Speed 50 along z
        // moves 0.5 units per call.
        offset = Vector3.Lerp(Vector3.zero, logicInit.MoveDirection(), FIXDEATTIME);
        pos += offset;
    }

    /// <summary>
    /// 获取爆炸能量
    /// </summary>
    /// <returns>The explosion energy.</returns>
    public float GetExplosionEnergy()
    {
        return logicInit.ExplosionEnergy;
    }

    /// <summary>
    /// 扣血 目前怪物撞上飞机暂时是按帧计算扣血 可能会挂
    /// </summary>
    /// <returns>The damage.</returns>
    /// <param name="power">Power.</param>
    public bool Damage(float power)
    {
        logicInit.Life -= power;
        // Returns true once Life reaches zero or below, and keeps returning true on later calls as
        // Life keeps falling.
        if (logicInit.Life <= 0)
        {
            return true;
        }
        return false;
    }
}
