/*
 * Plain data pairing two UnitLogic references with a float damage value.
 */
using UnityEngine;

public class AttackLogic
{
    public UnitLogic srcUnit;
    public UnitLogic desUnit;
    public float damageHp;
}
