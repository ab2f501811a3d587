/*
 * Scatters the object in a random direction at speed 15 to 20 for 0.2 to 0.4 s of fixed steps. It
 * then pulls the object toward pos once it is close enough, adding the SuckXYZ correction on each
 * pull.
 */
using UnityEngine;

/// <summary>
/// 默认的吸引逻辑
/// </summary>
public class AniDefaultSuck : AniBase
{
    public int SuckLengthDistance = 50; //和目标点进行吸引能触发的距离
    public int SuckToPosDistance = 50;  //触发吸引的距离
    public int SuckStrength = 10;       //吸引系数
    public int SuckToMinPosDistance = 10;    //吸引到最小距离
    public int SuckMinStrength = 100;        //吸引最小系数

    public Vector3 SuckXYZ = Vector3.zero;   //设置对应XYZ轴的修正点。
    private bool UseRandomInit = true;       //使用初始的方向.

    private float CurInitTime;   //当前运行的时间
    private float InitTime;      //运行的总时间

    private Vector3 SuckAddV3;   //设置对应XYZ轴的修正点。

    private float Speed;
    private Vector3 Direction;

    public override void Init()
    {
        base.Init();
        SuckAddV3 = new Vector3(SuckXYZ.x, SuckXYZ.y, SuckXYZ.z);
        CurInitTime = 0.0f;
        InitTime = RandomHelper.GetRandom(0.2f, 0.4f);
        Speed = RandomHelper.GetRandom(15, 20);
        Direction = VectorDirection.V_64D_Run[RandomHelper.GetRandom(0, 64)];
        
        targetOffV3 = Direction.normalized * Speed;
    }
    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        if (UseRandomInit && CurInitTime < InitTime)
        {
            CurInitTime += FIXDEATTIME;
            targetOff = Vector3.Lerp(Vector3.zero, targetOffV3, FIXDEATTIME);
            transform.position += targetOff;
        }
        else
        {
            DefaultSuck(pos);
        }
        
    }

    /// <summary>
    /// 执行吸收.
    /// </summary>
    private void DefaultSuck(Vector3 pos)
    {
        /****************自身和目标点进行计算.*******/
        float disZ = (transform.position.z - pos.z);
        if (disZ < SuckLengthDistance)
        {
            // A pull needs both a z lead under SuckLengthDistance and a straight-line distance
            // under SuckToPosDistance.
            if (Vector3.Distance(transform.position, pos) < SuckToPosDistance)
            {
                // At the default strength the factor is 3 / disZ: disZ 6 gives 0.5, moving halfway
                // on each update, and disZ 3 or less clamps to 1, snapping onto pos. disZ 0 gives
                // infinity, which is also clamped. A negative disZ gives a negative factor, which
                // Lerp clamps to 0, leaving only the correction.
                float _coe = FIXDEATTIME * SuckStrength * 30 / disZ;
                float SuckCoe = _coe > 1 ? 1 : _coe;
                transform.position = Vector3.Lerp(transform.position, pos, SuckCoe) + SuckAddV3; //添加吸力
            }
        }
    }
}
