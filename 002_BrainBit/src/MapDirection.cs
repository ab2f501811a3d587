/*
 * Scrolls a compass-strip texture sideways to follow the heading of a tracked transform. CreateIt
 * lays out the panel and caches child widgets by path. ShowIt starts tracking an IMapControl and
 * HideIt stops it. Update acts only between those two calls, and only once CreateIt has cached the
 * map image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapDirection : MonoBehaviour {

    #region 声明
    private IMapControl _iplayerTf;

    private RawImage _rawImage;

    private Text _directionTxt;

    private float _angleY;

    private RawImage _dirImage;

    private float _dirAngleY;

    private Rect _rawImageRect = new Rect(0f, 0f, 1f, 1f);

    private Rect _dirImageRect = new Rect(0f, 0f, 1f, 1f);
    #endregion

    #region 函数

    /// <summary>
    /// Stretches this panel over its parent and pins the DirectionMap child to the parent's top
    /// centre at MapData.DirectionAnchoredPosition3D. The text and target image start hidden, and
    /// nothing here turns them back on.
    /// </summary>
    public void CreateIt()
    {
        RectTransform rt = transform.GetComponent<RectTransform>();
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0f, 0f);
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0f, 0f);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.localPosition = Vector3.zero;

        RectTransform dirRT = transform.Find("DirectionMap").GetComponent<RectTransform>();
        dirRT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0f, 0f);
        dirRT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0f, 0f);
        dirRT.anchorMin = new Vector2(0.5f, 1f);
        dirRT.anchorMax = new Vector2(0.5f, 1f);
        dirRT.anchoredPosition3D = MapData.DirectionAnchoredPosition3D;

        _rawImage = transform.Find("DirectionMap/Mask/MapImg").GetComponent<RawImage>();
        _directionTxt = transform.Find("DirectionMap/DirectionTxt").GetComponent<Text>();
        _dirImage = transform.Find("DirectionMap/Mask/Target/TargetImg").GetComponent<RawImage>();

        _directionTxt.gameObject.SetActive(false);
        _dirImage.gameObject.SetActive(false);
    }

    public void ShowIt(IMapControl ipMapControl)
    {
        _iplayerTf = ipMapControl;
    }

    public void HideIt()
    {
        _iplayerTf = null;
    }
    #endregion

    #region Update
    /// <summary>
    /// Turns the yaw in degrees into a horizontal UV offset while the rect width stays 1. For
    /// example, 90 degrees gives x = 0.25, a quarter of the texture width.
    /// </summary>
    private void Update()
    {
        if (_iplayerTf == null)
            return;

        if (_rawImage == null)
            return;

        _angleY = _iplayerTf.GetToMapTransform().localEulerAngles.y;
        _rawImageRect.x = _angleY / 360f;
        _rawImage.uvRect = _rawImageRect;
    }

    private void LateUpdate()
    {

    }
    #endregion
}
