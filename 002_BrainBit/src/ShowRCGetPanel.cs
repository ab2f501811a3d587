/*
 * Wraps the reward dictionary, path, title, listener and callback in a GetPropContextInfo, creates
 * an RCGetPanel on the current game state, and shows it if one is returned.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowRCGetPanel
{
    public void Init(Dictionary<int, int> _dict, string _path, string _title, IOnGetRewardFinish listener = null, System.Action<bool> _SAction = null)
    {
        RCGetPanel page = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGetPanel>(new GetPropContextInfo(_dict, _path, _title, listener, _SAction));
        if (null != page)
        {
            page.Show();
        }
    }
}
