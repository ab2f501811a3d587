/*
 * An arrow projectile built on the straight-line prop. InitInfo places and orients it and can add
 * 1 to 5 degrees to each Euler axis. A monster it hits is killed through Die with
 * SEHDataLibLogic's arrow hit value.
 */
using UnityEngine;

public class SEHPropArrow : SEHPropLine
{
    public void InitInfo(Vector3 pos, Vector3 angVal, bool isOffset)
    {
        mTrans.position = pos;
        mTrans.eulerAngles = angVal;
        if (isOffset)
        {
            Vector3 ang = mTrans.eulerAngles;
            mTrans.rotation = Quaternion.Euler(ang.x + GetRandomVal(), ang.y + GetRandomVal(), ang.z  + GetRandomVal());
        }
    }

    float GetRandomVal()
    {
        return Random.Range(1.0f, 5.0f);
    }

    protected override void HitMonster(SEHMonBase go)
    {
        go.Die(SingletonNoMono<SEHDataLibLogic>.Instance.GetArrowHit());
    }
}
