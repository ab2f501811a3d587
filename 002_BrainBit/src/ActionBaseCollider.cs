/*
 * Shared setup for the door triggers. It finds the EffectAnimation node under the prop's first
 * child, makes it active, and records which of its clips match the idle, action, disappear and
 * third-state keys. Subclasses later play those clips by name.
 */
using UnityEngine;

public class ActionBaseCollider : BaseCollider {
    protected Animation ColliderAni;
    protected const string DoorIdle = "DoorIdle";
    protected const string DoorAction = "DoorAction";
    protected const string DoorDisappear = "DoorDisappear";
    protected const string DoorThirdState = "DoorThirdState";
    protected const string EffectAnimation="EffectAnimation";

    protected string IdleState;    //形态1_待机
    protected string ActionState;  //形态1_转换
    protected string DisappearState;//形态2_消失
    protected string ThirdState;    //形态3_转换

    public override void Init(PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0) {
        base.Init(_pType, _data, _baseData, _propSection);
        Transform tf = goTf_PParent.GetChild(0).Find(EffectAnimation);
        // If there is no EffectAnimation node, ColliderAni and all four state names are left
        // unset.
        if (null != tf) {
            ColliderAni = goTf_PParent.GetChild(0).Find(EffectAnimation).GetComponent<Animation>();
            ColliderAni.transform.gameObject.SetActive(true);

            // A clip whose name contains more than one key is stored under the first key checked
            // in this chain. When several clips match the same key, the last one enumerated wins.
            foreach (AnimationState ask in ColliderAni) {
                if (ask.name.Contains(DoorIdle)) {
                    IdleState = ask.name;
                }
                else if (ask.name.Contains(DoorAction)) {
                    ActionState = ask.name;
                }
                else if (ask.name.Contains(DoorDisappear)) {
                    DisappearState = ask.name;
                }
                else if (ask.name.Contains(DoorThirdState)) {
                    ThirdState = ask.name;
                }
            }
            // IdleState is null here if no clip name contained DoorIdle.
            ColliderAni.Play(IdleState);
        }
    }
}
