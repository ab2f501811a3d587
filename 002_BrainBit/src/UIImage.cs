/*
 * Gives page code one Image that is found on first use, so SetSprit and SetColor work even on a
 * node whose layout has none.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Image on this object (added when missing).
/// </summary>
public class UIImage : UIElement
{
    private Image mImage;

    public Image image
    {
        get
        {
            // Cached after the first lookup; a destroyed Image compares equal to null, so it is
            // found or added again.
            if (mImage == null)
            {
                mImage = GetComponent<Image>();
                if (mImage == null)
                {
                    mImage = gameObject.AddComponent<Image>();
                }
            }
            return mImage;
        }
    }

    public void SetSprit(Sprite sprite)
    {
        image.sprite = sprite;
    }

    public void SetColor(Color color)
    {
        image.color = color;
    }
}
