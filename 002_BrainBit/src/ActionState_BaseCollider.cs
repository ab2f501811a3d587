/*
 * Trigger prop whose clips are chosen by the _baseData suffix. With "2", the clips whose names
 * contain Idle2 and Action2 become the idle and action states. Init plays idle, and a layer-12
 * contact plays the action clip and hides ColliderN.
 */
using UnityEngine;

public class ActionState_BaseCollider : BaseCollider {
    protected Animation ColliderAni;
    protected const string Idle = "Idle";
    protected const string Action = "Action";
    protected string IdleName;
    protected string ActionName;

    public override void Init(PropType _type, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_type, _data, _baseData, _propSection);
        // The Animation must sit on the prop's first child itself, unlike the door props, which
        // look under EffectAnimation.
        ColliderAni = goTf_PParent.GetChild(0).GetComponent<Animation>();
        SetCollider(true);

        foreach (AnimationState ask in ColliderAni) {
            // Matching uses Contains, so a suffix of "1" also matches Idle10. When several clips
            // match, the last one enumerated wins.
            if (ask.name.Contains(Idle + _baseData)) {
                IdleName = ask.name;
            }
            else if (ask.name.Contains(Action + _baseData)) {
                ActionName = ask.name;
            }
        }

        ColliderAni.Play(IdleName);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            ColliderAni.Play(ActionName);
            SetCollider(false);
        }
    }

    protected override void SetCollider(bool flag) {
        Transform tf = goTf_PParent.GetChild(0).Find("ColliderN");
        if(null != tf)
        tf.gameObject.SetActive(flag);
    }
}
