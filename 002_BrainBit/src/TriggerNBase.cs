/*
 * Item whose one collider is initialised with an ID picked at random from the '*'-separated
 * BaseDataList.
 */
using UnityEngine;
using System.Collections.Generic;
public class TriggerNBase : ItemBase
{
    protected BaseCollider baseCollider;

    private const string colliderPath = "Collider/Collider";

    public string BaseDataList = string.Empty;

    public override void Init()
    {
        base.Init();
        baseCollider = transform.GetChild(0).Find(colliderPath).GetComponent<BaseCollider>();
        if (baseCollider != null)
        {
            List<string> ids = new List<string>(BaseDataList.Split('*'));

            // The upper bound is exclusive, so "4*7*9" can pick any of the three; an empty
            // BaseDataList leaves "" to parse, which throws.
            baseCollider.Init(type, int.Parse(ids[Random.Range(0, ids.Count)]));
        }
    }
}
