/*
 * Runs a pannable, pinch-zoomable map panel that shows the player, nearby props and enemies, and a
 * target point placed by tapping. CreateIt must run first, because it finds the map and
 * marker-template nodes that every other method uses. ShowIt takes an IMapControl, places the
 * player marker from its transform, and refreshes prop and enemy markers from the MapManager
 * dictionaries. HideIt drops that control and hides those markers. Drags pan the map vertically
 * within a range that widens with zoom, Update applies two-finger pinch zoom, and a click that is
 * not part of a drag writes the target into MapShareData.TargetPos.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MapGlobal : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{
    /// <summary>
    /// 地图
    /// </summary>
    private Transform _mapImg;
    /// <summary>
    /// Same object as _mapImg, seen as a RectTransform. Drag and click convert screen points onto
    /// this plane, so marker and target positions are in its local space.
    /// </summary>
    private RectTransform _mapRect;

    /// <summary>
    /// World-space point of the previous drag sample. OnBeginDrag seeds it and OnDrag advances it
    /// each frame, so the map moves by the per-frame delta.
    /// </summary>
    private Vector3 _beginV3;
    private Vector3 _endV3;

    /// <summary>
    /// 鼠标开始拖动的位置
    /// </summary>
    private Vector3 _globalMousePosBegin;

    /// <summary>
    /// 鼠标拖动的位置
    /// </summary>
    private Vector3 _globalMousePosDrag;

    /// <summary>
    /// 鼠标点击的位置
    /// </summary>
    private Vector3 _globalMousePosTarget;

    /// <summary>
    /// 最小缩放值
    /// </summary>
    private readonly float _minScalingFactor = 0.55f;

    /// <summary>
    /// 最大缩放值
    /// </summary>
    private readonly float _maxScalingFactor = 1.0f;


    /// <summary>
    /// 初始化
    /// </summary>
    private readonly float _initScalingFactor = 0.55f;

    /// <summary>
    ///  缩放参数
    /// </summary>
    private readonly float _scalingParameter = 520.0f;

    /// <summary>
    /// 当前缩放值
    /// </summary> 
    private float _curScalingFactor;


    /// <summary>
    /// 第一个手指的位置
    /// </summary>
    private Vector2 _oldPos1;
    /// <summary>
    /// 第二个手指的位置
    /// </summary>
    private Vector2 _oldPos2;


    /// <summary>
    /// mapControl
    /// </summary>
    private IMapControl _iplayerTf = null;
    /// <summary>
    /// player图标父节点
    /// </summary>
    private Transform _playerParent;
    /// <summary>
    /// player图标
    /// </summary>
    private Transform _playerNode;
    /// <summary>
    /// player图标
    /// </summary> 
    private Transform _playerTf;

    /// <summary>
    /// The target, enemy and prop groups each pair a parent node with a hidden template child that
    /// is cloned for each marker. _targetTf is the single target clone, created on the first
    /// accepted click.
    /// </summary>
    private Transform _targetParent;
    private Transform _targetNode;
    private Transform _targetTf;

    private Transform _enemyParent;
    private Transform _enemyNode;
    /// <summary>
    /// 敌人集合
    /// </summary>
    private Dictionary<int, Transform> _enemyDic = new Dictionary<int, Transform>();
    /// <summary>
    /// 地图上敌人
    /// </summary>
    private readonly Dictionary<int, Transform> _enemyDicMapImg = new Dictionary<int, Transform>();
    /// <summary>
    /// 敌人显示距离
    /// </summary>
    private readonly float _enemyInMapDistance = 15;

    private Transform _propParent;
    private Transform _propNode;
    /// <summary>
    /// 道具集合
    /// </summary>
    private Dictionary<int, Transform> _propDic = new Dictionary<int, Transform>();
    /// <summary>
    /// 地图上道具
    /// </summary>
    private readonly Dictionary<int, Transform> _propDicMapImg = new Dictionary<int, Transform>();
    /// <summary>
    /// 道具显示距离
    /// </summary>
    private readonly float _propInMapDistance = 15;

    /// <summary>
    /// 拖拽标识
    /// </summary>
    private bool _dragFlag;

    /// <summary>
    /// 地图缩放
    /// </summary>
    private readonly float _scalingFactor = 10.24f;

    /// <summary>
    /// 一半缩放
    /// </summary>
    private readonly float _halfScaling = 512f;

    /// <summary>
    /// player位置
    /// </summary>
    private Vector2 _playerV2Pos;
    /// <summary>
    /// prop位置
    /// </summary>
    private Vector2 _upPropV2;
    /// <summary>
    /// enemy位置
    /// </summary>
    private Vector2 _upEnmeyV2;

    /// <summary>
    /// 构建UI
    /// </summary>
    public void CreateIt()
    {
        // The inset calls zero the size delta, and the anchors then span 0..1, so the panel
        // stretches to fill its parent.
        RectTransform rectTran = transform.GetComponent<RectTransform>();
        rectTran.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
        rectTran.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, 0);
        rectTran.anchorMin = Vector2.zero;
        rectTran.anchorMax = Vector2.one;
        rectTran.localPosition = Vector3.zero;

        // These child paths must exist. Transform.Find returns null for a missing path, and the
        // GetComponent or Find that follows would then throw.
        _mapImg = transform.Find("BigMap/MapScale");
        _mapRect = _mapImg.GetComponent<RectTransform>();
        // Zoom starts at 0.55, which is also the lower bound that pinch zoom in Update clamps to.
        _curScalingFactor = _initScalingFactor;
        _mapImg.localScale = Vector3.one * _curScalingFactor;

        _playerParent = transform.Find("BigMap/MapScale/MapPoint/Player");
        _playerNode = _playerParent.Find("PlayerImg");
        // The templates stay inactive. Only their clones, made in ShowIt, OnPointerClick, UpProp
        // and UpEnmey, are switched on.
        _playerNode.gameObject.SetActive(false);

        _targetParent = transform.Find("BigMap/MapScale/MapPoint/Target");
        _targetNode = _targetParent.Find("TargetImg");
        _targetNode.gameObject.SetActive(false);

        _enemyParent = transform.Find("BigMap/MapScale/MapPoint/Enemy");
        _enemyNode = _enemyParent.Find("EnemyImg");
        _enemyNode.gameObject.SetActive(false);

        _propParent = transform.Find("BigMap/MapScale/MapPoint/Prop");
        _propNode = _propParent.Find("PropImg");
        _propNode.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void ShowIt(IMapControl iplMapControl)
    {
        _iplayerTf = iplMapControl;

        // The player marker is cloned once and reused on later ShowIt calls.
        if (_playerTf == null)
        {
            _playerTf = Instantiate(_playerNode);
            _playerTf.SetParent(_playerParent);
            _playerTf.gameObject.SetActive(true);
            _playerTf.localScale = Vector3.one;
            _playerTf.localPosition = Vector3.zero;
            _playerTf.localEulerAngles = Vector3.zero;
        }
        // World yaw is negated because the marker turns about z in the map plane: a yaw of 90
        // gives a z rotation of -90.
        _playerTf.localEulerAngles = new Vector3(0.0f, 0.0f, -_iplayerTf.GetToMapTransform().localEulerAngles.y);
        // World x and z become map x and y, scaled by 10.24. A player at (10, 0, -5) lands at
        // local (102.4, -51.2).
        _playerV2Pos = new Vector2(_iplayerTf.GetToMapTransform().position.x, _iplayerTf.GetToMapTransform().position.z);
        _playerTf.localPosition = _playerV2Pos * _scalingFactor;

        // Prop and enemy markers are refreshed only from here, against the player position just
        // computed, so they show the state at the moment ShowIt was called.
        UpProp();
        UpEnmey();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideIt()
    {
        // The player and target markers are left as they are; only prop and enemy markers are
        // deactivated.
        _iplayerTf = null;

        foreach (KeyValuePair<int, Transform> map in _propDicMapImg)
        {
            if (_propDicMapImg[map.Key].gameObject.activeSelf)
            {
                _propDicMapImg[map.Key].gameObject.SetActive(false);
            }
        }

        foreach (KeyValuePair<int, Transform> map in _enemyDicMapImg)
        {
            if (_enemyDicMapImg[map.Key].gameObject.activeSelf)
            {
                _enemyDicMapImg[map.Key].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 清除点
    /// </summary>
    public void ClearPoint()
    {
        // TargetPos is reset only when a target marker exists. Zoom and pan are reset whenever
        // CreateIt has run.
        if (_targetTf != null)
        {
            MapShareData.GetInstance().TargetPos = Vector2.zero;
            _targetTf.gameObject.SetActive(false);
        }


        if (_mapImg != null)
        {
            _mapImg.localScale = Vector3.one * _minScalingFactor;
            _mapImg.localPosition = Vector3.zero;
        }

    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // The flag is set before the two-finger check, so OnPointerClick also ignores clicks while
        // a pinch is being dragged.
        _dragFlag = true;
        // With two touches, Update handles zoom, so panning is skipped and _beginV3 keeps its old
        // value.
        if (Input.touchCount == 2)
        {
            return;
        }
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_mapRect, eventData.position, eventData.pressEventCamera, out _globalMousePosBegin))
        {
            _beginV3 = _globalMousePosBegin;
        }
    }

    /// <summary>
    /// 拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount == 2)
        {
            return;
        }
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_mapRect, eventData.position, eventData.pressEventCamera, out _globalMousePosDrag))
        {
            _endV3 = _globalMousePosDrag;
            _mapRect.position = _mapRect.position + (_endV3 - _beginV3);
            _beginV3 = _endV3;
        }
        // After the move, horizontal panning is cancelled and vertical panning is clamped to ±(20
        // + |zoom − 0.55| × 520). That gives 20 at zoom 0.55 and 254 at zoom 1.0.
        Vector3 end = _mapImg.localPosition;
        float offset = 20 + Mathf.Abs(_curScalingFactor - _minScalingFactor) * _scalingParameter;
        end.y = Mathf.Clamp(_mapImg.localPosition.y, -offset, offset);
        end.x = 0;
        _mapImg.localPosition = end;
    }
    /// <summary>
    /// 结束拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        _dragFlag = false;
    }

    /// <summary>
    /// 点击
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // _dragFlag is true between OnBeginDrag and OnEndDrag, so a click that arrives while a
        // drag is still open does not move the target.
        if (_dragFlag)
        { 
            return;
        }
        if (Input.touchCount == 2)
        {
            return;
        }
        if (_targetTf == null)
        {
            // The new clone stays inactive until a click point is resolved below.
            _targetTf = Instantiate(_targetNode);
            _targetTf.SetParent(_targetParent);
            _targetTf.localScale = Vector3.one;
            _targetTf.localPosition = Vector3.zero;
            _targetTf.localEulerAngles = Vector3.zero;
        }
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_mapRect, eventData.position, eventData.pressEventCamera, out _globalMousePosTarget))
        {
            _targetTf.gameObject.SetActive(true);
            // The old local position is kept so the move can be undone. If either local coordinate
            // of the clicked point exceeds 512 in magnitude, the marker is restored. For example,
            // a click at local (600, 100) leaves the marker where it was, or at the origin on the
            // first click.
            Vector3 local = _targetTf.localPosition;
            _targetTf.position = _globalMousePosTarget;
            if (Mathf.Abs(_targetTf.localPosition.x) > _halfScaling || Mathf.Abs(_targetTf.localPosition.y) > _halfScaling)
            {
                _targetTf.localPosition = local;
            }
            // Stored in local map coordinates; the conversion to Vector2 drops z.
            MapShareData.GetInstance().TargetPos = _targetTf.localPosition;
        }
    }

    private void Update()
    {
        if (Input.touchCount == 2)
        {
            // The baseline is captured when a finger touches down and after each Moved frame, so
            // each Moved frame compares against the last frame, not against where the pinch began.
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
            {
                _oldPos1 = Input.GetTouch(0).position;
                _oldPos2 = Input.GetTouch(1).position;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector2 tempPos1 = Input.GetTouch(0).position;
                Vector2 tempPos2 = Input.GetTouch(1).position;
                float newDistance = Vector3.Distance(tempPos1, tempPos2);
                float oldDistance = Vector3.Distance(_oldPos1, _oldPos2);
                float offset = newDistance - oldDistance;
                _oldPos1 = tempPos1;
                _oldPos2 = tempPos2;
                // Each pixel of change in finger distance changes the scale by 0.0003, so
                // spreading the fingers from 200 to 300 pixels in one frame adds 0.03. The result
                // is then clamped to 0.55..1.0.
                float scaleFactor = offset * 0.0003f;
                if (_mapImg != null)
                {
                    _mapImg.localScale += Vector3.one * scaleFactor;
                    if (_mapImg.localScale.x <= _minScalingFactor)
                    {
                        _mapImg.localScale = Vector3.one * _minScalingFactor;
                    }
                    if (_mapImg.localScale.x >= _maxScalingFactor)
                    {
                        _mapImg.localScale = Vector3.one * _maxScalingFactor;
                    }
                    // OnDrag reads this value to size the vertical pan range.
                    _curScalingFactor = _mapImg.localScale.x;
                }
            }
        }
    }

    /// <summary>
    /// 更新道具
    /// </summary>
    private void UpProp()
    {
        // The manager's live dictionary is kept, so every prop registered at call time is
        // considered.
        _propDic = MapManager.GetInstance().GetPropMapDic();
        foreach (KeyValuePair<int, Transform> map in _propDic)
        {
            int instanceId = map.Key;
            Transform v3 = map.Value;
            _upPropV2.x = v3.position.x;
            _upPropV2.y = v3.position.z;
            // Distance is measured in world x/z units against the player position set by ShowIt;
            // only props closer than 15 get a marker.
            float dis = Vector2.Distance(_upPropV2, _playerV2Pos);
            if (dis < _propInMapDistance)
            {
                // Markers share the manager's keys and are created once, then reused. Props at 15
                // or more are skipped, so an existing marker keeps its last state until HideIt.
                if (!_propDicMapImg.ContainsKey(instanceId))
                {
                    Transform tf = Instantiate(_propNode);
                    tf.SetParent(_propParent);
                    tf.localScale = Vector3.one;
                    tf.localPosition = Vector3.zero;
                    tf.localEulerAngles = Vector3.zero;
                    _propDicMapImg.Add(instanceId, tf);
                }
                if (!_propDicMapImg[instanceId].gameObject.activeSelf)
                {
                    _propDicMapImg[instanceId].gameObject.SetActive(true);
                }
                _propDicMapImg[instanceId].localPosition = _upPropV2 * _scalingFactor;
            }
        }
    }

    /// <summary>
    /// 更新敌人
    /// </summary>
    private void UpEnmey()
    {
        // Same flow as UpProp, using the danger dictionary, its own marker cache and a 15-unit
        // range.
        _enemyDic = MapManager.GetInstance().GetDangerMap();
        foreach (KeyValuePair<int, Transform> map in _enemyDic)
        {
            int instanceId = map.Key;
            Transform v3 = map.Value;
            _upEnmeyV2.x = v3.position.x;
            _upEnmeyV2.y = v3.position.z;
            float dis = Vector2.Distance(_upEnmeyV2, _playerV2Pos);
            if (dis < _enemyInMapDistance)
            {
                if (!_enemyDicMapImg.ContainsKey(instanceId))
                {
                    Transform tf = Instantiate(_enemyNode);
                    tf.SetParent(_enemyParent);
                    tf.localScale = Vector3.one;
                    tf.localPosition = Vector3.zero;
                    tf.localEulerAngles = Vector3.zero;
                    _enemyDicMapImg.Add(instanceId, tf);
                }
                if (!_enemyDicMapImg[instanceId].gameObject.activeSelf)
                {
                    _enemyDicMapImg[instanceId].gameObject.SetActive(true);
                }
                // Uses the same 10.24 scaling as the player marker.
                _enemyDicMapImg[instanceId].localPosition = _upEnmeyV2 * _scalingFactor;
            }
        }
    }

}
