/*
 * Obstacle item that, during Init, sorts the children of its collider node into head colliders and
 * normal colliders, plus optional car colliders. Once the item is within HitAwayDis along z, bit 2
 * of the step state decides which group is live: head colliders on and normal ones off, or the
 * reverse. ColliderState remembers the current choice, so the groups are touched only when the bit
 * flips.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleBase : ItemBase 
{
    private List<BaseCollider> HeadCollider;
    private List<Transform> NormalCollider;

    private const string ColliderCar = "ColliderCar";

    private bool ColliderState;

    public int HitAwayDis;

    public int HitValue;


    private string ColliderName = "Collider";

    private string ColliderHead = "ColliderHead";

    public override void Init()
    {
        base.Init();
        aniBase.InitType (this.type);


        InitCollider();
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime,pos, state, section);



        // ZAXIS_OFF was set by ItemBase.UpdateSectionState earlier in the same step, before it
        // called UpdateState.
        if (ZAXIS_OFF < HitAwayDis)
        {

            // For example, state 4 or 5 sets bit 2 and turns the head colliders on. State 3 leaves
            // the bit clear and restores the normal group.
            if (((state >> 2)& 1) == 1)
            {
                if (!ColliderState)
                {
                    ColliderState = true;
                    SetColliderState(ColliderState);
                }
            }
            else
            {
                if (ColliderState)
                {
                    ColliderState = false;
                    SetColliderState(ColliderState);
                }
            }

        }


    }


    /// <summary>
    /// 检查碰撞是否正确设置
    /// </summary>
    private void InitCollider()
    {
        // Starts with the head colliders off and the normal colliders on, which matches a cleared
        // bit.
        ColliderState = false;

        NormalCollider = new List<Transform>();
        HeadCollider = new List<BaseCollider>();

        //组1 全开
        Transform tfCollision = this.transform.GetChild(0).Find(ColliderNode);
        if (tfCollision != null)
        {
            int count = this.transform.GetChild(0).Find(ColliderNode).childCount;
            for (int i = 0; i < count; i++)
            {
                if (tfCollision.GetChild(i).name.Equals(ColliderHead))
                {
                    Transform tf = tfCollision.GetChild(i);
                    // Each head collider is activated for Init and SetColliderDamage with
                    // HitValue, then deactivated. After that, only bc.SetColliderState changes it.
                    tf.gameObject.SetActive(true);
                    BaseCollider bc = tf.GetComponent<BaseCollider>();
                    bc.Init(type, 0,"0", 0);
                    bc.SetColliderDamage(HitValue);
                    tf.gameObject.SetActive(false);
                    HeadCollider.Add(bc);
                }
            }

            //组2 半开
            for (int i = 0; i < count; i++)
            {
                if (tfCollision.GetChild(i).name.Equals(ColliderName))
                {
                    tfCollision.GetChild(i).gameObject.SetActive(true);
                    NormalCollider.Add(tfCollision.GetChild(i));
                }
            }
        }

        //组3
        Transform tfCar = this.transform.GetChild(0).Find(ColliderCar);
        if (tfCar != null)
        {
            int count = tfCar.childCount;
            for (int i = 0; i < count; i++)
            {
                Transform tf = tfCar.GetChild(i);
                // A car child is active only when BaseData is a nonzero integer, and only active
                // ones join the normal group. So BaseData 0 leaves no car colliders.
                if (tf.name.Equals(ColliderCar))
                {
                    BaseCollider bc = tf.GetComponent<BaseCollider>();
                    bc.gameObject.SetActive(int.Parse(BaseData) == 0 ? false : true);
                    if (bc.gameObject.activeSelf)
                        NormalCollider.Add(bc.transform);
                }
            }
        }


    }


    /// <summary>
    /// Sets the head and normal groups to opposite states.
    /// </summary>
    private void SetColliderState(bool flag)
    {
        if (HeadCollider != null && HeadCollider.Count > 0)
        {
            foreach (BaseCollider bc in HeadCollider)
            {
                bc.SetColliderState(flag);
            }
        }

        if (NormalCollider != null && NormalCollider.Count > 0)
        {
            foreach (Transform tf in NormalCollider)
            {
                tf.gameObject.SetActive(!flag);
            }
        }
    }

    /// <summary>
    /// Unlike SetColliderState, this gives both groups the same flag, so passing false sets both to
    /// false.
    /// </summary>
    protected void SetAllFalseColliderState(bool flag)
    {
        if (HeadCollider != null && HeadCollider.Count > 0)
        {
            foreach (BaseCollider bc in HeadCollider)
            {
                bc.SetColliderState(flag);
            }
        }

        if (NormalCollider != null && NormalCollider.Count > 0)
        {
            foreach (Transform tf in NormalCollider)
            {
                tf.gameObject.SetActive(flag);
            }
        }
    }

}
