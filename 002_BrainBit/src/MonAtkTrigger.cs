/*
 * Deals the owning monster's attack value to the player through NotifyDie when this trigger
 * touches a layer-12 object named Recevier or RideRecevier. It then switches itself off, so each
 * activation lands at most one hit until SEHMonCol.ActiveAtk turns it back on.
 */
using UnityEngine;

public class MonAtkTrigger : MonoBehaviour
{
    private SEHMonBase mSEHMon;

    private void OnTriggerEnter(Collider other)
    {
        if (mSEHMon == null)
        {
            mSEHMon = transform.parent.parent.GetComponent<SEHMonBase>();
        }

        if (other.gameObject.layer == 12)
        {
            string name = other.gameObject.name;
            if (name.Equals("Recevier") || name.Equals("RideRecevier"))
            {
                // The killer's name is stored only while the player is still alive, so a later hit
                // cannot overwrite it.
                if (!SingletonNoMono<SEHComponent>.Instance.pPlayer.IsPlayerDie())
                {
                    SingletonNoMono<SEHComponent>.Instance.pDeadByMonName = SingletonNoMono<SEHDataLibLogic>.Instance.GetMonName(mSEHMon.pId);
                }
                SingletonNoMono<SEHComponent>.Instance.pPlayer.NotifyDie(SingletonNoMono<SEHDataLibLogic>.Instance.GetMonAtk(mSEHMon.pId));
                gameObject.SetActive(false);
            }
        }
    }
}
