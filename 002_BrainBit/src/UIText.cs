using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Text on this object (added when missing); UITweenNumberCounter writes the same one.
/// </summary>
public class UIText : UIElement
{
    private Text mText;

    public void SetText(string text)
    {
        GetLabel().text = text;
    }

    public string GetText()
    {
        return GetLabel().text;
    }

    private Text GetLabel()
    {
        if (mText == null)
        {
            mText = GetComponent<Text>();
            if (mText == null)
            {
                mText = gameObject.AddComponent<Text>();
            }
        }
        return mText;
    }
}
