/*
 * Keeps the player's grounded flag in step with GROUND_TRIGGER contacts. Entering or staying sets
 * it true and leaving sets it false, using the player from SEHComponent, which is cached once
 * found.
 */
using UnityEngine;

/// <summary>
/// 地面碰撞盒
/// </summary>
public class GroundTrigger : MonoBehaviour 
{
    private SEHDragon mSEH;

    public GroundTrigger() { }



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

        if (other.gameObject.layer == (int)EPhysicsLayer.GROUND_TRIGGER)
        {
            mSEH.SetGround(true);
        }
    }
    void OnTriggerStay(Collider other)
    {
        // Stay does not fetch the player itself. It relies on the instance cached by an earlier
        // enter or exit and does nothing until one has run.
        if (mSEH == null)
        {
            return;
        }

        if (other.gameObject.layer == (int)EPhysicsLayer.GROUND_TRIGGER)
        {
            mSEH.SetGround(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        GetSEH();
        if (mSEH == null)
        {
            return;
        }

        if (other.gameObject.layer == (int)EPhysicsLayer.GROUND_TRIGGER)
        {
            mSEH.SetGround(false);
        }
    }
}
