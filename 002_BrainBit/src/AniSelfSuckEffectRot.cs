/*
 * Rotating pickup that hides the inherited effectTf node, found at EffectPath, during Init and
 * shows it on StartAni. That node must exist under the first child.
 */
using UnityEngine;

public class AniSelfSuckEffectRot : AniSelfSuckRot {
    
    public override void Init() {
        base.Init();

        effectTf = transform.GetChild(0).Find(EffectPath);
        effectTf.gameObject.SetActive(false);
    }

    public override void StartAni() {
        base.StartAni();
        effectTf.gameObject.SetActive(true);
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) {
        base.UpdateBehaviour(deltaTime, pos, state, section);
    }
}
