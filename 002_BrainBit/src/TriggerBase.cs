/*
 * Item that wraps the transform at ColliderNode in a list and initialises its colliders with type.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerBase : ItemBase
{
    public override void Init()
    {
        base.Init();
        List<Transform> tfs = new List<Transform>();
        AddTransform(ref tfs, ColliderNode);
        InitBaseCollider(tfs, type);
    }
}
