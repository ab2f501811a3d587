/*
 * Base for spawned props. It caches its transform, an optional child named "Model" and its
 * Rigidbody, spins that model each physics step, and reacts to trigger contacts. Subclasses
 * override OnCreate, OnShow, OnFixedUpdate and HitMonster, and Recycle stops the body and despawns
 * it.
 */
using System;
using UnityEngine;
using RewrieteInspector;

public class SEHPropBase : MonoBehaviour
{
    public enum ERotaType
    {
        None,
        X,
        Y,
        Z
    }

    protected Transform mTrans;
    Transform mTransModel;
    protected Rigidbody mRigidbody;

    [Rename("击中特效")]
    public GameObject pObjHit;
    [Rename("自旋转方向")]
    public ERotaType pERotaType;
    [Rename("伤害值")]
    public int pAtkVal = 1;
    [Rename("自旋转速度")]
    public float pRotaSpeed = 20.0f;

    void Awake()
    {
        mTrans = transform;
        mTransModel = mTrans.Find("Model");
        mRigidbody = mTrans.GetComponent<Rigidbody>();
        OnCreate();
    }

    protected virtual void OnCreate()
    {
    }

    void OnEnable()
    {
        OnShow();
    }

    protected virtual void OnShow()
    {
    }

    void FixedUpdate()
    {
        RotaLogic();
        OnFixedUpdate();
    }

    protected virtual void OnFixedUpdate()
    {
    }

    void RotaLogic()
    {
        if (mTransModel == null)
        {
            return;
        }

        // With None, or with no "Model" child, the model does not spin.
        if (pERotaType == ERotaType.None)
        {

        }
        else if (pERotaType == ERotaType.X)
        {
            mTransModel.Rotate(Vector3.right * pRotaSpeed * Time.deltaTime);
        }
        else if (pERotaType == ERotaType.Y)
        {
            // The Y option turns about Vector3.down, so a positive pRotaSpeed spins it negatively
            // about Y, unlike X and Z.
            mTransModel.Rotate(Vector3.down * pRotaSpeed * Time.deltaTime);
        }
        else if (pERotaType == ERotaType.Z)
        {
            mTransModel.Rotate(Vector3.forward * pRotaSpeed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        int otherLayer = other.gameObject.layer;

        // Only layer-14 colliders named "Recevier" count as a hit, and the SEHMonBase is looked up
        // two parents above them. Other layer-14 colliders are ignored, and a collider on any
        // other layer recycles the prop.
        if (otherLayer == 14)
        {
            if (other.name.Equals("Recevier"))
            {
                var mon = other.transform.parent.parent.GetComponent<SEHMonBase>();
                if (mon != null)
                {
                    HitMonster(mon);
                }

                Recycle();
            }
        }
        else
        {
            Recycle();
        }
    }

    protected virtual void HitMonster(SEHMonBase go)
    {
    }

    public void Recycle()
    {
        //Stop
        mRigidbody.velocity = Vector3.zero;
        GameSpawnManager.Instance.DespawnProp(mTrans);
    }
}
