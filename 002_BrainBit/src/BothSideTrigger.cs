/*
 * Reports obstacle hits to the player. It looks the player up from SEHComponent until one exists
 * and then caches it. It calls NotifyColObstacle for colliders on the MON_OBSTACLE_TRIGGER layer,
 * and ignores any entry made before a player exists.
 */
using UnityEngine;

/// <summary>
/// 两端碰撞盒
/// </summary>
public class BothSideTrigger : MonoBehaviour 
{
    private SEHDragon mSEH;

	public BothSideTrigger() {}

    private void GetSEH()
    {
        if (mSEH == null)
        {
            mSEH = SingletonNoMono<SEHComponent>.Instance.pPlayer;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        GetSEH();
        if (mSEH == null)
        {
            return;
        }

        if (other.gameObject.layer == (int)EPhysicsLayer.MON_OBSTACLE_TRIGGER)
        {
            mSEH.NotifyColObstacle();
        }
    }
}
