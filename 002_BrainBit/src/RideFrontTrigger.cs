/*
 * Tells the player's ride pet it hit an obstacle when this trigger enters a layer-18 collider; it
 * does nothing until a pet exists.
 */
using UnityEngine;

public class RideFrontTrigger : MonoBehaviour
{
    private SEHRidePet mSEH;

    private void GetSEH()
    {
        if (mSEH == null)
        {
            mSEH = SingletonNoMono<SEHComponent>.Instance.pPlayer.pSEHRidePet;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        GetSEH();
        if (mSEH == null)
        {
            return;
        }
        if (other.gameObject.layer == 18)
        {
            mSEH.NotifyColObstacle();
        }
    }
}
