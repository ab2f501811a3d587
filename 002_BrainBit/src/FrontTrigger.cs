/*
 * Reports obstacle contact at the front. It fetches the player from SEHComponent until one is
 * found, caches it, and calls NotifyColObstacle for colliders on MON_OBSTACLE_TRIGGER. Entries
 * made before a player exists are ignored.
 */
using UnityEngine;

/// <summary>
/// 前端碰撞盒
/// </summary>
public class FrontTrigger : MonoBehaviour 
{
    private SEHDragon mSEH;

	public FrontTrigger() {}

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
