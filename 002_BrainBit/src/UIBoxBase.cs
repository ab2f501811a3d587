using UnityEngine;

/// <summary>
/// A page. UIManager gives it its sorting order before it is shown; the data passed to
/// CreateAndGetUIPage arrives through SetStateData.
/// </summary>
public class UIBoxBase : UIElement
{
    private int mSortingOrder;

    /// <summary>
    /// The Canvas on the page root, added when the page has none.
    /// </summary>
    protected Canvas pCanvas
    {
        get
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }
            return canvas;
        }
    }

    protected int pSortingOrder
    {
        get { return mSortingOrder; }
    }

    public void SetSortingOrder(int order)
    {
        mSortingOrder = order;
        pCanvas.sortingOrder = order;
    }

    public virtual void SetStateData(object data, UIBoxBase prePanel = null)
    {
    }

    /// <summary>
    /// The handlers that pages bind to their buttons; the argument is the button's GameObject.
    /// </summary>
    protected virtual void OnButtonClick(GameObject go)
    {
    }

    protected virtual void OnButtonDown(GameObject go)
    {
    }

    protected virtual void OnButtonUp(GameObject go)
    {
    }
}
