using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Tweens the local position of a world object (a floating damage number) from from to to.
    /// </summary>
    public class Tween3DPosition : UITweenerBase
    {
        public Vector3 from;
        public Vector3 to;

        protected override void Sample(float factor)
        {
            transform.localPosition = Vector3.Lerp(from, to, factor);
        }
    }
}
