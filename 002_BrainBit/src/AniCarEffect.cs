/*
 * Adds an effect node to the car, shown at StartAni only when the speed is nonzero, and a one-time
 * sound when the car's z lead over pos drops below NearEffectDis. ResetBaseData has to run before
 * StartAni, since EffectCanUse starts false. NearEffectCanUse is set only in Init, so the sound
 * plays once per Init.
 */
using UnityEngine;

/// <summary>
/// 拥有特质
/// </summary>
public class AniCarEffect : AniCar
{
    public bool NearEffectTrigger;
    public float NearEffectDis;  //距离相机的位置

    private bool NearEffectCanUse;
    private bool EffectCanUse;

    float ZAXIS_OFF;
    public override void Init()
    {
        base.Init();
        effectTf = transform.GetChild(0).Find(EffectPath);
        effectTf.gameObject.SetActive(false);
        NearEffectCanUse = true;
    }

    public override void ResetBaseData(int speed) 
    {
        base.ResetBaseData(speed);
        EffectCanUse = Speed == 0? false : true;
    }

    public override void StartAni()
    {
        base.StartAni();
        //开启特效相关.
        if (EffectCanUse)
        {
            effectTf.gameObject.SetActive(true);
        }
    }

    public override void UpdateBehaviour(Vector3 pos, int state)
    {
        base.UpdateBehaviour(pos, state);
        //开启特效相关的逻辑.
        ZAXIS_OFF = transform.position.z - pos.z;
        bool DisEffect = ZAXIS_OFF < NearEffectDis;
        if (NearEffectCanUse && DisEffect && NearEffectTrigger &&EffectCanUse)
        {
            NearEffectCanUse = false;
            SEHAudioManager.Instance.PlayAudio("trumpet", false, true, AudioType.Sound);
        }
    }
}
