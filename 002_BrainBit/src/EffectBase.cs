/*
 * Item that requires an AniEffectBase component and keeps ItemBase's setup unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(AniEffectBase))]
public class EffectBase : ItemBase
{

    public override void Init()
    {
        base.Init();
    }

}
