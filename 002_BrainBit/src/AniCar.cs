/*
 * Drives the object forward along its Init facing at Speed, scaled by frame time, while bit 8 of
 * state is clear. An object whose y angle is 0 at Init stops once it has travelled TheMoveDis
 * along z.
 */
using UnityEngine;

/// <summary>
/// 拥有特质
/// </summary>
public class AniCar : AniBase
{
    public float Speed = 20; //速度
    Vector3 CalOffset; //计算偏移

    public float TheMoveDis = 500.0f;  //移动的距离

    private bool UnOpposite;  //反方向
    float SpeedPer = 1.2f;      //速度的系数
    float MinSpeed = 5.0f;      //最小的速度

    /// <summary>
    /// 记录的速度点
    /// </summary>
    public override void Init()
    {
        base.Init();
        CalOffset = Vector3.zero;
        if (transform.localEulerAngles.y == 0)
        {
            UnOpposite = true;
        }
    }

    public override void ResetBaseData(int speed = 0) 
    {
        Speed = speed;
        // Speeds below 5 become 0, which stops movement and, in AniCarEffect, turns off the
        // effect; for example 3 gives 0, while 5 stays 5.
        if (Speed < MinSpeed) Speed = 0;
    }

    public override void UpdateBehaviour(Vector3 pos, int state) 
    {
        base.UpdateBehaviour(pos, state);
        if (UnOpposite && CalOffset.z > TheMoveDis) return;
        if (((state >> 8) & 1) == 1) return; //如果时暂停状态就退出

        if (Speed != 0)
        {
            if (UseSpeedCoefficient)
                targetOffV3 = targetQuaternion * Vector3.forward * Speed;
            else
                targetOffV3 = targetQuaternion * Vector3.forward * Speed;
            Vector3 temp = Vector3.Lerp(Vector3.zero, targetOffV3, Time.deltaTime);
            CalOffset += temp;
            transform.position += temp;
        }
    }
}
