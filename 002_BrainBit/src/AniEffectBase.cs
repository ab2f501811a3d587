/*
 * Deactivates the object EffectHideTime seconds after Init through a coroutine; WaitForSeconds
 * follows scaled game time.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 定时隐藏的特效
/// </summary>
public class AniEffectBase : AniBase
{
    public float EffectHideTime = 1f;   //隐藏的时间

    public override void Init()
    {
        base.Init();
        StartCoroutine(EffectHide(EffectHideTime));
    }

    private IEnumerator EffectHide(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
