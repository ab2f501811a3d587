/*
 * On a layer-12 contact, tells SceneSectionManager to prepare or apply a role change, then hides
 * the Collider_Role child under the prop's first child.
 */
using UnityEngine;

public class ActionRole_BaseCollider : BaseCollider {

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        SetCollider(true);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            switch (type) {
                case PropType.DoubleSidedWall01:
                    // DoubleSidedWall01 calls Prepare_Role only when RandomPropFlag is set, while
                    // DoubleSidedWall02 calls Real_Role unconditionally. Both cases hide the
                    // collider afterwards.
                    if (SceneSectionManager.Instance.RandomPropFlag) {
                        SceneSectionManager.Instance.Prepare_Role();
                    }
                    SetCollider(false);
                    break;
                case PropType.DoubleSidedWall02:
                    SceneSectionManager.Instance.Real_Role();
                    SetCollider(false);
                    break;
            }
        }
    }


    protected override void SetCollider(bool flag) {
        Transform tf = goTf_PParent.GetChild(0).Find("Collider_Role");
        if(null!=tf)
        tf.gameObject.SetActive(flag);
    }
}
