/*
 * Passes the camera's post-render callback on to whichever RenderShadow was assigned, and does
 * nothing until one is.
 */
using UnityEngine;

public class RenderShadowBehaviour : MonoBehaviour {
    private RenderShadow mRenderShadow;
    public void SetRenderShadow (RenderShadow rs) {
        mRenderShadow = rs;
    }

    public void OnPostRender () {
        if (mRenderShadow == null) {
            return;
        }

        mRenderShadow.OnPostRender();
    }
}
