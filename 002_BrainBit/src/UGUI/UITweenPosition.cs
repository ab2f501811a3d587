using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tweens the local position of a UI object from from to to.
    /// </summary>
    public class UITweenPosition : UITweenerBase
    {
        public Vector3 from;
        public Vector3 to;

        public void SetEndToCurrentValue()
        {
            to = transform.localPosition;
        }

        protected override void Sample(float factor)
        {
            transform.localPosition = Vector3.Lerp(from, to, factor);
        }
    }
}
