/*
 * Runs the base camera setup with its own object path only when RandomPropFlag is set; otherwise
 * the object is hidden.
 */
using UnityEngine;

public class AniDoubleSize01 : AniDoubleSize
{
    public override void StartAni()
    {
       if (SceneSectionManager.Instance.RandomPropFlag)
        {
            GOName = "Singleton of PoolsManager/PropPoolPool/DoubleSidedCamera01(Clone)001";
            base.StartAni();
        }
        else
        {
            transform.gameObject.SetActive(false);
        }
    }
}
