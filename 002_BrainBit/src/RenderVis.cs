using UnityEngine;

public class RenderVis : MonoBehaviour {
    private bool mIsVisible = false;
    public bool IsVisible
    {
        get
        {
            return mIsVisible;
        }
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Unity sends these callbacks when any camera, including the scene view camera, starts or
    /// stops seeing a renderer on this object.
    /// </summary>
    private void OnBecameVisible()
    {
        mIsVisible = true;
    }

    private void OnBecameInvisible()
    {
        mIsVisible = false;
    }
}
