/*
 * Floating number label. InitTarget sets the text and a target to follow, and Update keeps the
 * label at target plus offset, facing the camera. The label returns itself to the pool when its
 * position tween finishes.
 */
using UGUI;
using UnityEngine;
using UnityEngine.Events;

public class ValueRoot : MonoBehaviour {

    private Transform mTrans;
    private Transform mTransAni;
    private Transform mTransTarget;
    private Vector3 mOffset;
    private TextMesh mTxtMesh;
    private Tween3DPosition mTweenPos;


    private void Awake() {
        mTrans = transform;
        mTransAni = mTrans.GetChild(0);
        mTweenPos = mTransAni.GetComponent<Tween3DPosition>();
        mTxtMesh = mTransAni.GetChild(0).GetComponent<TextMesh>();
    }

    public void InitTarget(Transform target , Vector3 offset , int value) {
        mTransTarget = target;
        mOffset = offset;
        mTxtMesh.text = value.ToString();
        
        // Each InitTarget adds one callback, and OnFinish removes them all, so a reused label runs
        // only its own.
        mTweenPos.AddOnFinished(new UnityAction<UITweenerBase>(OnFinish));
    }


    private void OnFinish(UITweenerBase ui) {
        ui.RemoveAllOnFinished();
        GameSpawnManager.Instance.DespawnProp(mTrans);
    }
    

    private void Update() {
        if (SEHCameraLogic.Instance != null) { 
            mTrans.LookAt(SEHCameraLogic.Instance.pFollow.pTransCam);
        }
        
        if (mTransTarget != null) {
            mTrans.position = mTransTarget.position + mOffset;
        }
            
    }

    private void OnDisable() {
        // Cleared on disable so that a pooled label doesn't follow its old target once it is
        // spawned again.
        mTransTarget = null;
        mOffset = Vector3.zero;
    }
}
