/*
 * Door trigger that reacts only to objects on physics layer 12. For the listed prop types it plays
 * the action clip that ActionBaseCollider found, then calls SetCollider(false).
 */
using UnityEngine;

public class Action1_BaseCollider : ActionBaseCollider {

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        SetCollider(true);
    }

    private void OnTriggerEnter(Collider other) {
        // Objects on any other layer are ignored, and prop types not listed in the switch do
        // nothing.
        if (other.gameObject.layer == 12) {
            switch (type) {
                case PropType.DisappearPoint:
                    ColliderAni.Play(ActionState);
                    SetCollider(false);
                    break;
                case PropType.DisappearPoint5:
                    ColliderAni.Play(ActionState);
                    SetCollider(false);
                    break;
                case PropType.DoubleSidedWall01:
                    // DoubleSidedWall01 plays its clip only when RandomPropFlag is set, but its
                    // collider is switched off either way.
                    if (SceneSectionManager.Instance.RandomPropFlag) {
                        ColliderAni.Play(ActionState);
                    }
                    SetCollider(false);
                    break;
                case PropType.DoubleSidedWall02:
                    ColliderAni.Play(ActionState);
                    SetCollider(false);
                    break;
            }
        }
    }
}
