/*
 * Layer-12 trigger for DoubleSidedWall01 props. When RandomPropFlag is set, it asks
 * SceneSectionManager to prepare the section number held in BaseData, then hides the
 * Collider_Section child.
 */
using UnityEngine;

public class ActionSection_BaseCollider : BaseCollider {

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        SetCollider(true);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            switch (type) {
                case PropType.DoubleSidedWall01:
                    if (SceneSectionManager.Instance.RandomPropFlag) {
                        // BaseData must parse as an integer; for example "3" passes section 3. Any
                        // other text makes int.Parse throw, which skips the SetCollider call
                        // below.
                        SceneSectionManager.Instance.Prepare_Section(int.Parse(BaseData));
                    }
                    SetCollider(false);
                    break;
            }
        }
    }

    protected override void SetCollider(bool flag) {
        Transform tf = goTf_PParent.GetChild(0).Find("Collider_Section");
        if(null != tf)
        tf.gameObject.SetActive(flag);
    }
}
