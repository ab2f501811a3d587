/*
 * Unit that uses TLogic as its logic, created after the base setup.
 */
using UnityEngine;

public class UnitTBase : UnitBase
{
    public override void Init()
    {
        base.Init();        
        logic = new TLogic();
        logic.Init(transform);
    }
}
