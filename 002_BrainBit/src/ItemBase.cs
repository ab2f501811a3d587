/*
 * Common base for placed items. Init resets the start trigger and caches the AniBase. On each
 * step, UpdateSectionState measures how far ahead along z the item is from the given position, and
 * starts the animation once that gap drops below PropStartDis. It can also recycle the item when a
 * ground check fails. The overridable UpdateState is called only after the start and while
 * UseStepTime is on.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AniBase))]
public class ItemBase : BaseBase
{
    [HideInInspector]
    public AniBase aniBase;

    protected bool PropStartTrigger;
    protected bool BeginMoveFlag;
    protected float ZAXIS_OFF;
    protected float ITEMTIME;
    protected int PropSection;

    public PropType type;

    protected BaseCollider[] dp;

    protected string ColliderNode = "Collider";
    protected const string Collider2Node = "Collider2";
    protected const string Collider3Node = "Collider3";

    protected BaseCollider[] baseColliderN;
    protected const string ColliderNNode = "ColliderN";
    protected const string ColliderSectionNode = "Collider_Section";
    protected const string ColliderRoleNode = "Collider_Role";
    protected const string ColliderEffectNode = "Collider_Effect";
    protected const string ColliderRStateNode = "Collider_RState";

    private bool UseGroundFlag;
    public bool ClearOut = true;

    public virtual void Init()
    {
        PropStartTrigger = true;

        aniBase = GetComponent<AniBase>();
        aniBase.Init();
        ITEMTIME = aniBase.GetFixedTime();
        BeginMoveFlag = false;
        UseGroundFlag = false;
    }


    public virtual void UpdateSectionState(float deltaTime, Vector3 pos, int state, int section)
    {

        // This is positive when the item is ahead of pos along z. Subclasses read the value in
        // UpdateState.
        ZAXIS_OFF = transform.position.z - pos.z;

        // Fires once per Init. With PropStartDis 60, an item at z 200 starts when pos reaches z
        // 141, since 200 - 141 = 59.
        if (PropStartTrigger && ZAXIS_OFF < PropStartDis)
        {
            PropStartTrigger = false;
            BeginMoveFlag = true;
            StartAni();
            PropSection = section;
        }

        // Runs only after SetGroundFlag has been called and only in scene mode 1.
        if (SceneSectionManager.Instance.UseMode == 1 && UseGroundFlag)
        {
            RecoveryFromTheGround();
        }


        if (UseStepTime && BeginMoveFlag)
        {

            UpdateState(deltaTime, pos, state, section);
        }
    }

    private Vector3 _offset = new Vector3(0, 10, 0);
    private float Ray_Check_Distance = 200;
    public void SetGroundFlag()
    {
        UseGroundFlag = true;
    }
    protected virtual void RecoveryFromTheGround()
    {
        // Casts 200 units down from 10 units above the item. If no hit is on layer 23, the item is
        // handed to SceneSectionManager.PropRecycle.
        RaycastHit[] rhs = Physics.RaycastAll(transform.position + _offset, Vector3.down, Ray_Check_Distance);
        bool hasGround = true;
        foreach (RaycastHit rh in rhs)
        {
            if (rh.transform.gameObject.layer == 23)
            {
                hasGround = false;
                break;
            }
        }
        if (hasGround)
        {
            SceneSectionManager.Instance.PropRecycle(this.gameObject);
        }
    }

    public virtual void StartAni()
    {
        aniBase.StartAni();
    }

    protected virtual void UpdateState(float deltaTime,Vector3 pos, int state, int section)
    {

    }

    protected void AddTransform(ref List<Transform> listTransform, string transformName)
    {
        // Searches below the first child and adds nothing when the name is absent, so optional
        // nodes are simply skipped.
        Transform node = base.transform.GetChild(0).Find(transformName);
        if (node != null)
        {
            listTransform.Add(node);
        }
    }

    public void InitBaseCollider(List<Transform> listTF, PropType pType, int typeData = 0)
    {

        foreach (Transform tf in listTF)
        {
            // Only colliders on active objects are found, because includeInactive is not passed.
            BaseCollider[] dp = tf.GetComponentsInChildren<BaseCollider>();
            if (dp != null && dp.Length > 0)
            {
                foreach (BaseCollider collider in dp)
                {
                    collider.Init(pType, typeData, this.BaseData, 0);
                }
            }

        }
    }


    public virtual void SetRobotBehaviour(Robot2Behaviour RBehaviour)
    {

    }
}
