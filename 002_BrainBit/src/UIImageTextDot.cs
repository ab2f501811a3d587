using UnityEngine;

/// <summary>
/// One row of a reward list: the icon "Image" and the count "Text".
/// </summary>
public class UIImageTextDot : UIElement
{
    private UIImage mIcon;
    private UIText mText;

    protected override void OnCreate()
    {
        mIcon = GetElement<UIImage>("Image");
        mText = GetElement<UIText>("Text");
    }

    /// <summary>
    /// The icon is the sprite at pathFormat followed by the prop id; showText shows or hides the
    /// count.
    /// </summary>
    public void refresh(string pathFormat, int propId, string text, bool showText, UIBoxBase owner)
    {
        mIcon.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(pathFormat + propId));
        mText.SetText(text);
        if (showText)
        {
            mText.Show();
        }
        else
        {
            mText.Hide();
        }
    }
}
