/*
 * Runs a minimap whose map image slides under a fixed, rotating player icon, with icons for nearby
 * enemies and props, a goal marker and an edge arrow that points to the goal. CreateIt must run
 * first: it lays out the panel, finds template icons by path, hides them and registers the
 * instance that GetInstance returns. ShowIt supplies the tracked IMapControl. Update then moves
 * the map and turns the player icon each frame. LateUpdate runs after it, reads the goal from
 * MapShareData, refreshes enemies, props and the goal on separate timers, and refreshes the arrow
 * every frame. Icons are cloned from the templates on demand; enemy and prop icons stay in
 * int-keyed dictionaries until ClearEnemy or ClearProp destroys them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MapCenter : MonoBehaviour {

    #region 事件

    /// <summary>
    /// Click relay attached to a GameObject. Get reuses an EI already on the object or adds one, so
    /// repeated registration shares a single component.
    /// </summary>
    private class EI : EventTrigger {
        public delegate void VoidDelegate(GameObject go, BaseEventData be);
        public delegate void CallBc(GameObject go);

        public VoidDelegate OnBtnClick;

        public static EI Get(GameObject go) {
            EI eventListener = go.GetComponent<EI>();
            if (eventListener == null)
                eventListener = go.gameObject.AddComponent<EI>();
            return eventListener;
        }

        public static void AddOnEventClick(GameObject go, CallBc bc) {
            // Assigns rather than combines, so a later call replaces the earlier handler. The
            // callback receives the registered GameObject, not the event's target.
            Get(go).OnBtnClick = delegate (GameObject o, BaseEventData b) { bc(go); };
        }

        public override void OnPointerClick(PointerEventData eventData) {
            if (OnBtnClick != null) {
                OnBtnClick(gameObject, eventData);
            }
        }
    }

    public delegate void MapButtonClick();

    #endregion

    #region 单列

    /// <summary>
    /// Set only at the end of CreateIt, so GetInstance returns null before then.
    /// </summary>
    private static MapCenter _instance = null;

    public static MapCenter GetInstance()
    {
        return _instance;
    }
    #endregion

    #region 参数
    /// <summary>
    /// These values match the same-named constants in MapData. World coordinates times 10.24 give
    /// map-image units, which equals 1024 / 100 from MapData's pixel size and terrain size.
    /// </summary>
    private readonly float _maxTargetTime = 5f;
    private readonly float _outSideTargetOffLength = 2500f;
    private readonly float _outSideTargetDistance = 80f;
    private readonly float _scalingFactor = 10.24f;

    /// <summary>
    /// Replaced from MapManager on every enemy pass. _enemyDicMapImg holds the icon clones for
    /// those keys and keeps them after a key leaves the source.
    /// </summary>
    private Dictionary<int, Transform> _enemyDic = new Dictionary<int, Transform>();
    private readonly Dictionary<int, Transform> _enemyDicMapImg = new Dictionary<int, Transform>();
    /// <summary>
    /// Seconds between enemy passes, and the radius in the world x-z plane inside which an enemy
    /// gets a visible icon.
    /// </summary>
    private readonly float _maxEnemyDicTime = 0.06f;
    private readonly float _enemyInMapDistance = 12f;

    private Dictionary<int, Transform> _propDic = new Dictionary<int, Transform>();
    private readonly Dictionary<int, Transform> _propDicMapImg = new Dictionary<int, Transform>();
    private readonly float _maxPropDicTime = 1f;
    private readonly float _propInMapDistance = 12f;

    #endregion

    #region 声明

    private IMapControl iplayerTf;

    private Transform _playerParent;

    private Transform _playerNode;

    private Transform _playerTf;

    private Transform _enemyParent;

    private Transform _enemyNode;

    private Transform _propParent;

    private Transform _propNode;

    private Transform _targetParent;

    private Transform _targetNode;

    private Transform _targetTf;

    private float _curTargetTime;

    private Transform _outSideTargetParent;

    private Transform _outSideTargetNode;

    private Transform _outSideTargetTf;

    private Vector2 _targetPointV2;

    private Vector2 _playerPointV2;

    private Transform _map;

    private Button _miniMapBtn;

    private float _curEnemyDicTime;

    private float _curPropDicTime;

    private Vector2 _upEnemyV2;

    private Vector2 _upPropV2;

    /// <summary>
    /// Starts at (1, 1), so a first non-zero target normally differs from it and gets positioned.
    /// </summary>
    private Vector2 _tPosV2 = Vector2.one;

    private Vector3 _outSideAngle= Vector3.zero;

    /// <summary>
    /// Invoked by OnButtonClick when the minimap button is clicked.
    /// </summary>
    public MapButtonClick onMapClick;
    #endregion

    #region 函数

    /// <summary>
    /// Pins MiniMap to its parent's top-right corner at MapData.MiniMapAnchoredPosition3D. The
    /// player icon lives under MapPoint, outside MapImg, so it stays put while the map moves.
    /// Enemy, prop and goal icons live under MapImg and travel with it.
    /// </summary>
    public void CreateIt()
    {
        RectTransform rt = transform.GetComponent<RectTransform>();
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0f, 0f);
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0f, 0f);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.localPosition = Vector3.zero;

        RectTransform miniRT = transform.Find("MiniMap").GetComponent<RectTransform>();
        miniRT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Right, 0f, 0f);
        miniRT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0f, 0f);
        miniRT.anchorMin = Vector2.one;
        miniRT.anchorMax = Vector2.one;
        miniRT.anchoredPosition3D = MapData.MiniMapAnchoredPosition3D;

        _map = transform.Find("MiniMap/Mask/MapImg");
        _miniMapBtn = transform.Find("MiniMap/MiniMapBtn").GetComponent<Button>();
        EI.AddOnEventClick(_miniMapBtn.gameObject, OnButtonClick);

        _playerParent = transform.Find("MiniMap/MapPoint/Player");
        _playerNode = _playerParent.Find("PlayerImg");
        _playerNode.gameObject.SetActive(false);

        _enemyParent = transform.Find("MiniMap/Mask/MapImg/MapInPoint/Enemy");
        _enemyNode = _enemyParent.Find("EnemyImg");
        _enemyNode.gameObject.SetActive(false);

        _propParent = transform.Find("MiniMap/Mask/MapImg/MapInPoint/Prop");
        _propNode = _propParent.Find("PropImg");
        _propNode.gameObject.SetActive(false);

        _targetParent = transform.Find("MiniMap/Mask/MapImg/MapInPoint/Target");
        _targetNode = _targetParent.Find("TargetImg");
        _targetNode.gameObject.SetActive(false);

        _outSideTargetParent = transform.Find("MiniMap/Mask/MapImg/MapInPoint/OSTarget");
        _outSideTargetNode = _outSideTargetParent.Find("TargetImg");
        _outSideTargetNode.gameObject.SetActive(false);

        _instance = this;
    }

    public void ShowIt(IMapControl iplMapControl)
    {
        iplayerTf = iplMapControl;
        // Filling the timers makes the first LateUpdate after ShowIt refresh enemies, props and
        // the goal at once, instead of waiting a full interval.
        _curEnemyDicTime = _maxEnemyDicTime;
        _curPropDicTime = _maxPropDicTime;
        _curTargetTime = _maxTargetTime;
    }

    public void OnButtonClick(GameObject go)
    {
        // Ignores any sender other than the minimap button.
        if (go.Equals(_miniMapBtn.gameObject))
        {
            onMapClick();
        }
    }

    public void HideIt()
    {
        iplayerTf = null;
    }

    private void Update()
    {
        if (iplayerTf == null)
            return;

        // World x and z become the map's x and y; height is dropped.
        _playerPointV2.x = iplayerTf.GetToMapTransform().position.x;
        _playerPointV2.y = iplayerTf.GetToMapTransform().position.z;

        // The player icon is cloned once from the hidden template and then reused.
        if (_playerTf == null)
        {
            _playerTf = Instantiate(_playerNode);
            _playerTf.SetParent(_playerParent);
            _playerTf.gameObject.SetActive(true);
            _playerTf.localScale = Vector3.one;
            _playerTf.localPosition = Vector3.zero;
            _playerTf.localEulerAngles = Vector3.zero;
        }

        // Negating the yaw turns the icon about the screen z axis so it faces the same way on the
        // map as in the world.
        _playerTf.localEulerAngles = new Vector3(0f, 0f, -iplayerTf.GetToMapTransform().localEulerAngles.y);
        // Moves the map opposite to the player so the player's map point sits at the MapImg
        // parent's origin. A player at (10, 5) puts the map at (-102.4, -51.2).
        _map.localPosition = -_playerPointV2 * _scalingFactor;
    }

    private void LateUpdate()
    {
        if (iplayerTf == null)
            return;

        // LateUpdate runs after every Update, so _playerPointV2 already holds this frame's
        // position.
        _targetPointV2 = MapShareData.GetInstance().TargetPos;

        UpdateEnemy();

        UpdateProp();

        UpdateTarget();

        UpdateOutSideTarget();
    }

    private void UpdateEnemy()
    {
        // Once the accumulated time reaches 0.06 s it resets to zero, dropping any excess, and
        // runs one pass.
        _curEnemyDicTime += Time.deltaTime;
        if (_curEnemyDicTime < _maxEnemyDicTime)
            return;
        _curEnemyDicTime = 0f;

        UpEnemy();
    }

    /// <summary>
    /// Shows, moves or hides one icon per key. An enemy at (3, 4) with the player at the origin is
    /// 5 units away, under 12, so its icon goes to (30.72, 40.96).
    /// </summary>
    private void UpEnemy()
    {
        _enemyDic = MapManager.GetInstance().GetMiniMapDic();

        foreach (KeyValuePair<int, Transform> kvp in _enemyDic)
        {
            int key = kvp.Key;
            Transform go = kvp.Value;

            _upEnemyV2.x = go.position.x;
            _upEnemyV2.y = go.position.z;

            float dist = Vector2.Distance(_upEnemyV2, _playerPointV2);
            if (dist < _enemyInMapDistance)
            {
                if (!_enemyDicMapImg.ContainsKey(key))
                {
                    // A clone of the inactive template starts inactive; the activeSelf check below
                    // switches it on.
                    Transform tf = Instantiate(_enemyNode);
                    tf.SetParent(_enemyParent);
                    tf.localScale = Vector3.one;
                    tf.localPosition = Vector3.zero;
                    tf.localEulerAngles = Vector3.zero;
                    _enemyDicMapImg.Add(key, tf);
                }
                if (!_enemyDicMapImg[key].gameObject.activeSelf)
                {
                    _enemyDicMapImg[key].gameObject.SetActive(true);
                }
                _enemyDicMapImg[key].localPosition = _upEnemyV2 * _scalingFactor;
            }
            else
            {
                // Out-of-range enemies keep their icon, only hidden, so it is reused when they
                // come back into range.
                if (_enemyDicMapImg.ContainsKey(key))
                {
                    if (_enemyDicMapImg[key].gameObject.activeSelf)
                    {
                        _enemyDicMapImg[key].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing for an unknown key. After removal, the next pass that still finds the key in
    /// MapManager's dictionary creates a fresh icon.
    /// </summary>
    public void ClearEnemy(int idHash)
    {
        if (_enemyDicMapImg.ContainsKey(idHash))
        {
            Destroy(_enemyDicMapImg[idHash].gameObject);
            _enemyDicMapImg.Remove(idHash);
        }
    }

    /// <summary>
    /// Same throttle as for enemies, with a 1 s interval.
    /// </summary>
    private void UpdateProp()
    {
        _curPropDicTime += Time.deltaTime;
        if (_curPropDicTime < _maxPropDicTime)
            return;
        _curPropDicTime = 0f;

        UpProp();
    }

    /// <summary>
    /// Mirrors UpEnemy for the props in MapManager's prop dictionary, using the 12-unit radius.
    /// </summary>
    private void UpProp()
    {
        _propDic = MapManager.GetInstance().GetPropMapDic();

        foreach (KeyValuePair<int, Transform> kvp in _propDic)
        {
            int key = kvp.Key;
            Transform go = kvp.Value;

            _upPropV2.x = go.position.x;
            _upPropV2.y = go.position.z;

            float dist = Vector2.Distance(_upPropV2, _playerPointV2);
            if (dist < _propInMapDistance)
            {
                if (!_propDicMapImg.ContainsKey(key))
                {
                    Transform tf = Instantiate(_propNode);
                    tf.SetParent(_propParent);
                    tf.localScale = Vector3.one;
                    tf.localPosition = Vector3.zero;
                    tf.localEulerAngles = Vector3.zero;
                    _propDicMapImg.Add(key, tf);
                }
                if (!_propDicMapImg[key].gameObject.activeSelf)
                {
                    _propDicMapImg[key].gameObject.SetActive(true);
                }
                _propDicMapImg[key].localPosition = _upPropV2 * _scalingFactor;
            }
            else
            {
                if (_propDicMapImg.ContainsKey(key))
                {
                    if (_propDicMapImg[key].gameObject.activeSelf)
                    {
                        _propDicMapImg[key].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void ClearProp(int idHash)
    {
        if (_propDicMapImg.ContainsKey(idHash))
        {
            Destroy(_propDicMapImg[idHash].gameObject);
            _propDicMapImg.Remove(idHash);
        }
    }

    /// <summary>
    /// With a 5 s interval, goal changes in MapShareData can reach the marker up to 5 s late.
    /// </summary>
    private void UpdateTarget()
    {
        _curTargetTime += Time.deltaTime;
        if (_curTargetTime < _maxTargetTime)
            return;
        _curTargetTime = 0f;

        UpTarget();
    }

    private void UpTarget()
    {
        if (_targetTf == null)
        {
            _targetTf = Instantiate(_targetNode);
            _targetTf.SetParent(_targetParent);
            _targetTf.gameObject.SetActive(true);
            _targetTf.localScale = Vector3.one;
            _targetTf.localPosition = Vector3.zero;
            _targetTf.localEulerAngles = Vector3.zero;
        }

        // A zero target means no goal and hides the marker. TargetPos is treated as map-image
        // coordinates: it is assigned unscaled as localPosition and compared with the scaled
        // player position in UpOutSideTarget.
        if(_targetPointV2 != Vector2.zero)
        {
            if(_tPosV2 != _targetPointV2)
            {
                _tPosV2 = _targetPointV2;
                _targetTf.localPosition = _targetPointV2;
            }
            if(!_targetTf.gameObject.activeSelf)
            {
                _targetTf.gameObject.SetActive(true);
            }
        }
        else if(_targetTf.gameObject.activeSelf)
        {
            _targetTf.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike the other refreshes, the arrow is updated every frame without a timer.
    /// </summary>
    private void UpdateOutSideTarget()
    {
        UpOutSideTarget();
    }

    private void UpOutSideTarget()
    {
        if (_outSideTargetTf == null)
        {
            _outSideTargetTf = Instantiate(_outSideTargetNode);
            _outSideTargetTf.SetParent(_outSideTargetParent);
            _outSideTargetTf.gameObject.SetActive(true);
            _outSideTargetTf.localScale = Vector3.one;
            _outSideTargetTf.localPosition = Vector3.zero;
            _outSideTargetTf.localEulerAngles = Vector3.zero;
        }

        if (_targetPointV2 != Vector2.zero)
        {
            if(!_outSideTargetTf.gameObject.activeSelf)
            {
                _outSideTargetTf.gameObject.SetActive(true);
            }

            // Both points are in map-image units.
            Vector2 pos = _playerPointV2 * _scalingFactor;
            Vector2 tPos = _targetPointV2;

            // Places the arrow along the line to the goal, at most 80 units from the player's map
            // point.
            Vector2 outSideV2 = Vector2.ClampMagnitude((tPos - pos), _outSideTargetDistance);
            _outSideTargetTf.localPosition = pos + outSideV2;

            // Vector2.Angle is unsigned, 0 to 180 from up. A negative dot with left means the goal
            // lies to the right, so that angle is negated. For a goal straight to the right, the
            // angle is 90 and the dot is -1, giving z = -90.
            float angle = Vector2.Angle(outSideV2, Vector2.up);
            float dot = Vector2.Dot(outSideV2.normalized, Vector2.left);

            float ls1 = Vector2.SqrMagnitude(outSideV2);
            float ls2 = Vector2.SqrMagnitude(tPos - pos);
            if (dot < 0f)
            {
                _outSideAngle.z = -angle;
            }
            else
            {
                _outSideAngle.z = angle;
            }

            // Published whether or not the arrow ends up visible.
            MapShareData.GetInstance().OutSideAngle = _outSideAngle.z;

            // The arrow shows only when the goal is well beyond the clamp. Past 80 units ls1 is
            // 6400, so it needs a squared distance above 8900, about 94.3 units: at 100 units
            // 10000 passes, while at 90 units 8100 fails. Within 80 units ls1 equals ls2, so the
            // arrow never shows.
            if (ls2 > (ls1 + _outSideTargetOffLength))
            {
                _outSideTargetTf.localEulerAngles = _outSideAngle;
            }
            else
            {
                if (_outSideTargetTf.gameObject.activeSelf)
                {
                    _outSideTargetTf.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (_outSideTargetTf.gameObject.activeSelf)
            {
                _outSideTargetTf.gameObject.SetActive(false);
            }
        }
    }

    #endregion
}

/// <summary>
/// Static layout, timing and scale settings. MapCenter.CreateIt and MapDirection.CreateIt read the
/// two anchored positions.
/// </summary>
public class MapData
{
    #region 大地图参数

    private const float MapSizePixel = 1024f;

    private const float TerrainSize = 100f;

    public const float MaxPropDicTime = 1f;

    public const float PropInMapDistance = 12f;

    public const float MaxEnemyDicTime = 0.06f;

    public const float EnemyInMapDistance = 12f;

    public const float TargetDicTime = 5f;

    public const float OutSideTargetDistance = 80f;

    public const float OutSideTargetOffLength = 2500f;

    public const float Scalingfactor = 10.24f;

    #endregion

    #region 小地图参数

    public const float MinScalingFactor = 0.55f;

    public const float MaxScalingFactor = 1f;

    public const float EnemyInMapDis = 15;

    public const float PropInMapDis = 15;

    private const float MaxScalingHeight = 234f;

    public const float ScalingParameter = 520f;

    public const float Halfscaling = 512f;

    /// <summary>
    /// Offset from MiniMap's top-right anchor.
    /// </summary>
    public static Vector3 MiniMapAnchoredPosition3D = new Vector3(-150, -150, 0);

    /// <summary>
    /// Offset from DirectionMap's top-centre anchor.
    /// </summary>
    public static Vector3 DirectionAnchoredPosition3D = new Vector3(0, -50, 0);

    #endregion
}
