using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// Tweens the alpha of the Graphic (Image or Text) on this object from from to to.
    /// </summary>
    public class UITweenAlpha : UITweenerBase
    {
        public float from = 1f;
        public float to = 1f;

        private Graphic mGraphic;

        protected override void Sample(float factor)
        {
            if (mGraphic == null)
            {
                mGraphic = GetComponent<Graphic>();
                if (mGraphic == null)
                {
                    return;
                }
            }
            Color color = mGraphic.color;
            color.a = Mathf.Lerp(from, to, factor);
            mGraphic.color = color;
        }
    }
}
