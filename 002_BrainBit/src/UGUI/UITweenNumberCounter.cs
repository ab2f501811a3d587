using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// Counts the number in this object's Text from the value it shows up to a target, and calls
    /// an interval action once when the shown number reaches its key.
    /// </summary>
    public class UITweenNumberCounter : UITweenerBase
    {
        private uint mFrom;
        private uint mTo;
        private Text mText;
        private Dictionary<int, Action<bool>> mIntervalActions = new Dictionary<int, Action<bool>>();

        /// <summary>
        /// Starts counting go's Text from its current number (0 when it holds none) to to over
        /// duration seconds. The counter on go is reused; its interval actions start empty.
        /// </summary>
        public static UITweenNumberCounter Begin(GameObject go, float duration, uint to)
        {
            Text text = go.GetComponent<Text>();
            if (text == null)
            {
                text = go.AddComponent<Text>();
            }
            uint from;
            uint.TryParse(text.text, out from);

            UITweenNumberCounter counter = go.GetComponent<UITweenNumberCounter>();
            if (counter == null)
            {
                counter = go.AddComponent<UITweenNumberCounter>();
            }
            counter.mIntervalActions.Clear();
            counter.mText = text;
            counter.mFrom = from;
            counter.mTo = to;
            counter.duration = duration;
            counter.style = Style.Once;
            counter.enabled = true;
            counter.ResetToBeginning();
            return counter;
        }

        /// <summary>
        /// Adds the actions to those already set (an action for a key already present runs with it);
        /// each runs at the first frame that shows its key or more.
        /// </summary>
        public void SetIntervalAction(Dictionary<int, Action<bool>> actions)
        {
            foreach (KeyValuePair<int, Action<bool>> pair in actions)
            {
                Action<bool> existing;
                if (mIntervalActions.TryGetValue(pair.Key, out existing))
                {
                    mIntervalActions[pair.Key] = existing + pair.Value;
                }
                else
                {
                    mIntervalActions.Add(pair.Key, pair.Value);
                }
            }
        }

        protected override void Sample(float factor)
        {
            if (mText == null)
            {
                mText = GetComponent<Text>();
                if (mText == null)
                {
                    return;
                }
            }
            long value = mFrom + (long)Math.Round(((long)mTo - mFrom) * (double)factor);
            mText.text = value.ToString();
            FireReached(value);
        }

        private void FireReached(long value)
        {
            if (mIntervalActions.Count == 0)
            {
                return;
            }
            List<int> reached = new List<int>();
            foreach (int key in mIntervalActions.Keys)
            {
                if (value >= key)
                {
                    reached.Add(key);
                }
            }
            reached.Sort();
            foreach (int key in reached)
            {
                Action<bool> action = mIntervalActions[key];
                mIntervalActions.Remove(key);
                action(true);
            }
        }
    }
}
