/*
 * Always sets its own object path, then runs the base camera setup.
 */
using UnityEngine;

public class AniDoubleSize02 : AniDoubleSize
{
    public override void StartAni()
    {
        GOName = "Singleton of PoolsManager/PropPoolPool/DoubleSidedCamera02(Clone)001";
        base.StartAni();
    }
}
