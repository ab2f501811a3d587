using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UGUI
{
    /// <summary>
    /// A tween that plays while it is enabled: enabling it starts it from the beginning, and after
    /// delay it runs for duration seconds. A Once tween then disables itself and calls its
    /// finish callbacks; Loop and PingPong tweens run until disabled.
    /// </summary>
    public abstract class UITweenerBase : MonoBehaviour
    {
        public enum Style
        {
            Once,
            Loop,
            PingPong,
        }

        public float duration = 1f;
        public float delay = 0f;
        public Style style = Style.Once;
        public bool ignoreTimeScale = true;

        private float mFactor;
        private float mDirection = 1f;
        private float mDelayLeft;
        private List<UnityAction<UITweenerBase>> mOnFinished = new List<UnityAction<UITweenerBase>>();

        /// <summary>
        /// How far the tween has come, 0 at the start and 1 at the end; setting it applies the value.
        /// </summary>
        public float tweenFactor
        {
            get { return mFactor; }
            set
            {
                mFactor = Mathf.Clamp01(value);
                Sample(mFactor);
            }
        }

        public void ResetToBeginning()
        {
            mFactor = 0f;
            mDirection = 1f;
            mDelayLeft = delay;
            Sample(0f);
        }

        public void AddOnFinished(UnityAction<UITweenerBase> callback)
        {
            mOnFinished.Add(callback);
        }

        public void RemoveAllOnFinished()
        {
            mOnFinished.Clear();
        }

        /// <summary>
        /// Applies the tweened value at factor (0 to 1).
        /// </summary>
        protected abstract void Sample(float factor);

        private void OnEnable()
        {
            ResetToBeginning();
        }

        private void Update()
        {
            float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (mDelayLeft > 0f)
            {
                mDelayLeft -= delta;
                if (mDelayLeft > 0f)
                {
                    return;
                }
                delta = -mDelayLeft;
                mDelayLeft = 0f;
            }

            mFactor += mDirection * (duration > 0f ? delta / duration : 1f);
            switch (style)
            {
                case Style.Once:
                    if (mFactor >= 1f)
                    {
                        mFactor = 1f;
                        Sample(1f);
                        enabled = false;
                        // A callback may remove the callbacks; the ones registered now still run.
                        foreach (UnityAction<UITweenerBase> callback in mOnFinished.ToArray())
                        {
                            callback(this);
                        }
                        return;
                    }
                    break;
                case Style.Loop:
                    mFactor -= Mathf.Floor(mFactor);
                    break;
                case Style.PingPong:
                    if (mFactor > 1f)
                    {
                        mFactor = 2f - mFactor;
                        mDirection = -1f;
                    }
                    else if (mFactor < 0f)
                    {
                        mFactor = -mFactor;
                        mDirection = 1f;
                    }
                    mFactor = Mathf.Clamp01(mFactor);
                    break;
            }
            Sample(mFactor);
        }
    }
}
