using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tweens the local scale of a UI object from from to to.
    /// </summary>
    public class UITweenScale : UITweenerBase
    {
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        protected override void Sample(float factor)
        {
            transform.localScale = Vector3.Lerp(from, to, factor);
        }
    }
}
