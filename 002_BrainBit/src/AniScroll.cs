/*
 * Rolling prop based on AniCar. Each update spins the EffectAnimation node about X by
 * SelfRotation, shows SpecialNode once if enabled, and rocks ShakeNode about Z between the
 * ±ZRotationOffset bounds in steps of ZRotationStrength. When UseAniStop is set, bit 8 of state
 * skips all of this.
 */
using UnityEngine;

public class AniScroll : AniCar {
    public float SelfRotation = 0f;

    protected const string EffectAnimation = "EffectAnimation";
    private Transform EffectAnimationTf;

    public bool UseSpecialNode = false;
    protected const string SpecialNode = "SpecialNode";
    private Transform SpecialNodeTf;

    private bool InSpecialNode = false;

    public bool UseZRotationAxis;
    public bool UseAniStop = false;
    [Range(0, 30)]
    public float ZRotationOffset = 0;
    public float ZRotationStrength = 0;
    private float CurZRotationOffset = 0;
    private int LR_ZRotation;
    private Transform ShakeNode;

    public override void Init() {
        base.Init();
        EffectAnimationTf = transform.GetChild(0).Find(EffectAnimation);
        EffectAnimationTf.localEulerAngles = Vector3.zero;
        ShakeNode = transform.GetChild(0).Find("EffectAnimation/ShakeNode");
        CurZRotationOffset = 0;
        LR_ZRotation = 1;
        // Init forces this on, whatever value was set in the inspector.
        UseZRotationAxis = true;

        // SpecialNode is looked up directly on this transform, not under the first child, and it
        // starts hidden.
        SpecialNodeTf = transform.Find(SpecialNode);
        if (null != SpecialNodeTf) {
            SpecialNodeTf.gameObject.SetActive(false);
        }

        InSpecialNode = false;
    }
   
    public override void UpdateBehaviour(Vector3 pos, int state) {
        base.UpdateBehaviour(pos, state);
        // For example, state 256 has bit 8 set, so with UseAniStop the update ends right after the
        // base call.
        if (UseAniStop && (((state >> 8) & 1) == 1)) {
            return;
        }
        EffectAnimationTf.Rotate(new Vector3(SelfRotation, 0, 0));

        // SpecialNodeTf is used here without a null check, so UseSpecialNode requires that the
        // node exist.
        if (UseSpecialNode && !InSpecialNode) {
            InSpecialNode = true;
            SpecialNodeTf.gameObject.SetActive(true);
        }

        if (UseZRotationAxis && null != ShakeNode) {
            // The direction flips only after a bound is reached. With offset 10 and strength 3 the
            // angle runs 0, 3, 6, 9, 12, then down through 9 … -9 to -12, then up again, so it can
            // overshoot a bound by up to one step.
            if (CurZRotationOffset <= -ZRotationOffset) {
                LR_ZRotation = 1;
            }
            else if (CurZRotationOffset >= ZRotationOffset) {
                LR_ZRotation = -1;
            }

            if (LR_ZRotation == 1) {
                CurZRotationOffset += ZRotationStrength;
                Vector3 rot = ShakeNode.localEulerAngles;
                rot.z = CurZRotationOffset;
                ShakeNode.localEulerAngles = rot;
            }
            else if (LR_ZRotation == -1) {
                CurZRotationOffset -= ZRotationStrength;
                Vector3 rot = ShakeNode.localEulerAngles;
                rot.z = CurZRotationOffset;
                ShakeNode.localEulerAngles = rot;
            }
        }
    }
}
