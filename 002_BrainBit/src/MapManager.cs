/*
 * Keeps one shared registry of map transforms in three dictionaries keyed by each transform's
 * GetHashCode. Adding a key that already exists is ignored. Danger entries are also added to and
 * removed from the mini dictionary. Removing a mini or prop entry calls ClearEnemy or ClearProp on
 * MapCenter, when an instance exists, before the key is dropped. The getters return the live
 * dictionaries, so MapGlobal sees later additions.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager
{
    private static MapManager _mapManager = null;

    /// <summary>
    /// Created lazily on the first call and never replaced afterwards.
    /// </summary>
    public static MapManager GetInstance()
    {
        if (_mapManager == null)
        {
            _mapManager = new MapManager();
        }
        return _mapManager;
    }
    /// <summary>
    ///  角色集合
    /// </summary>
    private readonly Dictionary<int, Transform> _miniDic = new Dictionary<int, Transform>();
    /// <summary>
    ///  敌人集合
    /// </summary>
    private readonly Dictionary<int, Transform> _dangerDic = new Dictionary<int, Transform>();
    /// <summary>
    ///  道具集合
    /// </summary>
    private readonly Dictionary<int, Transform> _propDic = new Dictionary<int, Transform>();

    public void AddMiniMap(Transform tf)
    {
        int instanceId = tf.GetHashCode();
        if (!_miniDic.ContainsKey(instanceId))
        {
            _miniDic.Add(instanceId, tf);
        }
    }
    public void RemoveMiniMap(Transform tf)
    {
        int instanceId = tf.GetHashCode();
        if (_miniDic.ContainsKey(instanceId))
        {
            // This also runs for danger removals, because RemoveDangerMap calls this method first.
            // A transform that was never added here triggers no MapCenter call.
            if (MapCenter.GetInstance() != null)
            {
                MapCenter.GetInstance().ClearEnemy(instanceId);
            }
            _miniDic.Remove(instanceId);
        }
    }
    public Dictionary<int, Transform> GetMiniMapDic()
    {
        return _miniDic;
    }


    public void AddDangerMap(Transform tf)
    {
        AddMiniMap(tf);
        int instanceId = tf.GetHashCode();
        if (!_dangerDic.ContainsKey(instanceId))
        {
            _dangerDic.Add(instanceId, tf);
        }
    }
    public void RemoveDangerMap(Transform tf)
    {
        RemoveMiniMap(tf);
        int instanceId = tf.GetHashCode();
        if (_dangerDic.ContainsKey(instanceId))
        {
            _dangerDic.Remove(instanceId);
        }
    }
    public Dictionary<int, Transform> GetDangerMap()
    {
        return _dangerDic;
    }


    public void AddPropMap(Transform tf)
    {
        int instanceId = tf.GetHashCode();
        if (!_propDic.ContainsKey(instanceId))
        {
            _propDic.Add(instanceId, tf);
        }
    }
    public void RemovePropMap(Transform tf)
    {
        int instanceId = tf.GetHashCode();
        if (_propDic.ContainsKey(instanceId))
        {
            if (MapCenter.GetInstance() != null)
            {
                MapCenter.GetInstance().ClearProp(instanceId);
            }
            _propDic.Remove(instanceId);
        }
    }
    public Dictionary<int, Transform> GetPropMapDic()
    {
        return _propDic;
    }
}
