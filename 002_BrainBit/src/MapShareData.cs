/*
 * Lazily created single instance holding an angle and the map target point, which MapGlobal sets
 * on click and zeroes in ClearPoint.
 */
using UnityEngine;

public class MapShareData
{
    private static MapShareData _mapShareData = null;
    public static MapShareData GetInstance()
    {
        if (_mapShareData == null)
        {
            _mapShareData = new MapShareData();
        }
        return _mapShareData;
    }
    public float OutSideAngle;
    public Vector2 TargetPos = Vector2.zero;

}
