/*
 * Relays an animation event to the SEHMonBase two parents up as attack step 1.
 */
using UnityEngine;

public class SEHMonFightAni : MonoBehaviour
{
    private SEHMonBase mSEH;

    private void Awake()
    {
        mSEH = transform.parent.parent.GetComponent<SEHMonBase>();
    }

    public void ActiveAtkAni()
    {
        if (mSEH == null)
        {
            return;
        }
        mSEH.NotifyAtkAni(1);
    }
}
