/*
 * Door trigger that plays the third-state clip for the two DisappearPoint types. Instead of the
 * inherited collider, it switches the Collider3 child.
 */
using UnityEngine;

public class Action3_BaseCollider : ActionBaseCollider {

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        SetCollider(true);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            switch (type) {
                case PropType.DisappearPoint:
                    ColliderAni.Play(ThirdState);
                    SetCollider(false);
                    break;
                case PropType.DisappearPoint5:
                    ColliderAni.Play(ThirdState);
                    SetCollider(false);
                    break;
            }
        }
    }

    protected override void SetCollider(bool flag) {
        // The prop's first child must exist, because GetChild(0) throws without it. If there is no
        // Collider3 node under it, the call changes nothing.
        Transform tf = goTf_PParent.GetChild(0).Find("Collider3");
        if(null != tf)
        tf.gameObject.SetActive(flag);
    }
}
