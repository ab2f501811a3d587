/*
 * Unit with HP regeneration turned off that, after each base update, makes a timed area attack on
 * the first collider it finds.
 */
using UnityEngine;

public class TLogic : UnitLogic
{
    protected override void InitData()
    {
        base.InitData();
        HpRegenCtl = false;
    }

    public override void LogicUpdate(float deltaTime, Vector3 pos, int state, int section)
    {
        base.LogicUpdate(deltaTime, pos, state, section);
        AttackUpdate();
    }

    /// <summary>
    /// Adds FixTime until the timer reaches AttackInTime. On that tick it resets, queries a sphere
    /// of AttackRange at v3pos on CLayerMark, and applies AttackHp damage only to the first hit's
    /// parent, if that parent has IAttackLogic.
    /// </summary>
    private void AttackUpdate()
    {
        if (!(curAttackTime >= AttackInTime))
        {
            curAttackTime += FixTime;
        }
        else
        {
            curAttackTime = 0f;
            Collider[] GridList = Physics.OverlapSphere(v3pos, AttackRange, CLayerMark);
            if (GridList.Length > 0)
            {
                IAttackLogic IAL = GridList[0].transform.parent.GetComponent<IAttackLogic>();
				if (IAL == null)
				{
					return;
				}
				AttackLogic al = new AttackLogic();
				al.damageHp = AttackHp;
				IAL.ApplyEffect(al);
            }

        }
    }
}
