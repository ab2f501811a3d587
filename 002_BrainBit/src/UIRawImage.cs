using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The RawImage on this object (added when missing); RenderIdleUnit sets its texture.
/// </summary>
public class UIRawImage : UIElement
{
    private RawImage mRawImage;

    public RawImage rawImage
    {
        get
        {
            if (mRawImage == null)
            {
                mRawImage = GetComponent<RawImage>();
                if (mRawImage == null)
                {
                    mRawImage = gameObject.AddComponent<RawImage>();
                }
            }
            return mRawImage;
        }
    }
}
