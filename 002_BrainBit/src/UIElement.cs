using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every page and widget. OnCreate runs once, before the first Show, SetStateData or
/// lookup; Show and Hide run OnShow and OnHide synchronously.
/// </summary>
public class UIElement : MonoBehaviour
{
    private bool mIsCreated;
    // Clones made by AddElement, in the order they were made.
    private List<UIElement> mDynamicElements = new List<UIElement>();

    public bool pIsShow
    {
        get { return gameObject.activeSelf; }
    }

    protected virtual void OnCreate()
    {
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    // An element that wakes up (its page instantiated active, or a GetElement on an active node)
    // is created at once, so a page is ready for SetStateData before it is shown.
    private void Awake()
    {
        Create();
    }

    private void Create()
    {
        if (mIsCreated)
        {
            return;
        }
        mIsCreated = true;
        OnCreate();
    }

    /// <summary>
    /// Activates the object, then runs OnShow.
    /// </summary>
    public void Show()
    {
        Create();
        gameObject.SetActive(true);
        OnShow();
    }

    /// <summary>
    /// Runs OnHide while the object is still active, then deactivates it.
    /// </summary>
    public void Hide()
    {
        Create();
        OnHide();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The element of type T at path below this object (string.Empty: this object), added when the
    /// node has none, with its OnCreate run once.
    /// </summary>
    protected T GetElement<T>(string path) where T : UIElement
    {
        Transform node = string.IsNullOrEmpty(path) ? transform : transform.Find(path);
        if (node == null)
        {
            Debug.LogError(string.Format("{0}: no child \"{1}\" for {2}", name, path, typeof(T).Name));
            return null;
        }
        T element = node.GetComponent<T>();
        if (element == null)
        {
            element = node.gameObject.AddComponent<T>();
        }
        element.Create();
        return element;
    }

    /// <summary>
    /// A copy of template beside it (same parent), named name, holding a created T. A copy kept
    /// hidden by RemoveDynamicElements under the same name is used again instead.
    /// </summary>
    protected T AddElement<T>(GameObject template, string name) where T : UIElement
    {
        mDynamicElements.RemoveAll(e => e == null);
        foreach (UIElement kept in mDynamicElements)
        {
            if (kept.name == name && !kept.gameObject.activeSelf && kept is T)
            {
                return (T)kept;
            }
        }

        GameObject go = Instantiate(template, template.transform.parent);
        go.name = name;
        T element = go.GetComponent<T>();
        if (element == null)
        {
            element = go.AddComponent<T>();
        }
        element.Create();
        mDynamicElements.Add(element);
        return element;
    }

    /// <summary>
    /// Hides the clones made by AddElement. With destroy, all but the first keep of them are
    /// destroyed and forgotten; the kept ones stay hidden for AddElement to use again.
    /// </summary>
    protected void RemoveDynamicElements(bool destroy = true, int keep = 0)
    {
        mDynamicElements.RemoveAll(e => e == null);
        for (int i = mDynamicElements.Count - 1; i >= 0; i--)
        {
            UIElement element = mDynamicElements[i];
            element.Hide();
            if (destroy && i >= keep)
            {
                mDynamicElements.RemoveAt(i);
                Destroy(element.gameObject);
            }
        }
    }
}
