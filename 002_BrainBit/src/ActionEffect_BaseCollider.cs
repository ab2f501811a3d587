/*
 * Trigger that, on a layer-12 contact, hides the Collider_Effect child under the prop's first
 * child. DoubleSidedWall02 always hides it; DoubleSidedWall01 hides it only when RandomPropFlag is
 * set.
 */
using UnityEngine;

public class ActionEffect_BaseCollider : BaseCollider {

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        SetCollider(true);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            switch (type) {
                case PropType.DoubleSidedWall01:
                    // While RandomPropFlag is false, a DoubleSidedWall01 keeps its collider active
                    // and can fire again on a later entry.
                    if (SceneSectionManager.Instance.RandomPropFlag) {
                        SetCollider(false);
                    }
                    break;
                case PropType.DoubleSidedWall02:
                    SetCollider(false);
                    break;
            }
        }
    }

    protected override void SetCollider(bool flag) {
        Transform tf = goTf_PParent.GetChild(0).Find("Collider_Effect");
        if(null != tf)
        tf.gameObject.SetActive(flag);
    }
}
