/*
 * Keeps the player's ride pet's grounded flag in step with layer-13 colliders. Entering or staying
 * sets it true, and leaving sets it false.
 */
using UnityEngine;

public class RideGroundTrigger : MonoBehaviour
{
    private SEHRidePet mSEH;

    private void GetSEH()
    {
        if (mSEH == null)
        {
            mSEH = SingletonNoMono<SEHComponent>.Instance.pPlayer.pSEHRidePet;
        }
    }

    private void OnTriggerEnter(Collider other) //确保ontriggerexit 执行
    {
        GetSEH();
        if (mSEH == null)
        {
            return;
        }
        if (other.gameObject.layer == 13)
        {
            mSEH.SetGround(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (mSEH == null)
        {
            return;
        }
        if (other.gameObject.layer == 13)
        {
            // Setting true again every physics step restores grounded after leaving one layer-13
            // collider while another is still touching.
            mSEH.SetGround(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        GetSEH();
        if (mSEH == null)
        {
            return;
        }
        if (other.gameObject.layer == 13)
        {
            mSEH.SetGround(false);
        }
    }
}
