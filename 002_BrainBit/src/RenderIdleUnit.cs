using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows role models standing idle in a raw image: the models (Prefabs/Characters/{id}_UI, loaded
/// by UICharacter) stand on an off-screen stage whose camera renders into the raw image's texture.
/// </summary>
public class RenderIdleUnit
{
    private UIRawImage mRawImage;
    private RenderTexObj mRenderTexObj;
    private List<UICharacter> mIdleList = new List<UICharacter>();
    private Transform mIdleTrans;

    public RenderIdleUnit(UIRawImage rawImage)
    {
        mRawImage = rawImage;
        mRenderTexObj = new RenderTexObj();
        mRawImage.rawImage.texture = mRenderTexObj.pRenderTexture;
    }

    public RenderTexObj pRenderTexObj
    {
        get { return mRenderTexObj; }
    }

    /// <summary>
    /// The root of the model added last.
    /// </summary>
    public Transform pIdleTrans
    {
        get { return mIdleTrans; }
    }

    /// <summary>
    /// Removes the models, and sets the height of the stage's floor, where the next models stand,
    /// relative to the camera.
    /// </summary>
    public void ClearIdles(float floorHeight)
    {
        for (int i = 0; i < mIdleList.Count; i++)
        {
            mIdleList[i].Release();
        }
        mIdleList.Clear();
        mIdleTrans = null;
        mRenderTexObj.pIdleRoot.localPosition = new Vector3(0f, floorHeight, 0f);
    }

    /// <summary>
    /// Adds the role's model at localPos on the stage, facing the camera, and returns its Animator.
    /// </summary>
    public Animator AddIdle(int roleId, Vector3 localPos)
    {
        UICharacter idle = new UICharacter();
        idle.Init(roleId.ToString(), mRenderTexObj.pIdleRoot);
        idle.localPosition = localPos;
        idle.Show();
        mIdleList.Add(idle);
        mIdleTrans = idle.pTransform;
        return idle.pAnimator;
    }

    /// <summary>
    /// Frees the models, the camera and the texture; the raw image shows nothing after it.
    /// </summary>
    public void ReleaseSourse()
    {
        for (int i = 0; i < mIdleList.Count; i++)
        {
            mIdleList[i].Release();
        }
        mIdleList.Clear();
        mIdleTrans = null;
        mRawImage.rawImage.texture = null;
        mRenderTexObj.Release();
    }
}
