/*
 * Hides the effect node under the first child at Init and shows it in StartAni, so the effect
 * appears only once animation starts.
 */
using UnityEngine;

/// <summary>
/// 效果的基类
/// </summary>
public class AniBaseEffect : AniBase
{
    public override void Init()
    {
        base.Init();
        //开启特效相关.
        effectTf = transform.GetChild(0).Find(EffectPath);
        effectTf.gameObject.SetActive(false);

    }
    public override void StartAni()
    {
        base.StartAni();
        //开启特效相关.
        effectTf.gameObject.SetActive(true);
    }
}
