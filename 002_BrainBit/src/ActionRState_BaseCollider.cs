/*
 * Layer-12 trigger for DoubleSidedWall01 props that hides the Collider_RState child when
 * RandomPropFlag is set.
 */
using UnityEngine;

public class ActionRState_BaseCollider : BaseCollider {

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        SetCollider(true);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            switch (type) {
                case PropType.DoubleSidedWall01:
                    // Other prop types, and contacts while the flag is false, leave the child
                    // active.
                    if (SceneSectionManager.Instance.RandomPropFlag) {
                        SetCollider(false);
                    }
                    break;
            }
        }
    }

    protected override void SetCollider(bool flag) {
        // If Collider_RState is missing under the first child, the call changes nothing.
        Transform tf = goTf_PParent.GetChild(0).Find("Collider_RState");
        if (null != tf)
            tf.gameObject.SetActive(flag);
    }
}
