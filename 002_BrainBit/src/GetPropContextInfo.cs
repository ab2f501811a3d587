/*
 * Bundles an int-to-int map, an image path and name, and two optional callbacks (a listener and a
 * bool action), all stored as passed to the constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using JaldeLio.UI;
using System;
using JaldeLio;

public class GetPropContextInfo : AbstractStruct
{
    public Dictionary<int, int> dictionary;
    public string ImgName;
    public string Path;

    public IOnGetRewardFinish mListener;
    public System.Action<bool> action;
    public GetPropContextInfo(Dictionary<int, int> _dictionary, string path = "", string imgName = "", IOnGetRewardFinish listener = null, System.Action<bool> _SAction = null)
    {
        dictionary = _dictionary;
        Path = path;
        ImgName = imgName;
        mListener = listener;
        action = _SAction;
    }
}
