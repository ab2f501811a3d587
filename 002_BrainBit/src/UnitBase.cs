/*
 * Item driven by a UnitLogic that subclasses assign after base.Init; on each tick it checks HP,
 * updates the logic, and shows HP and shield on a TextMesh.
 */
using UnityEngine;

public class UnitBase : ItemBase, IAttackLogic
{
    protected UnitLogic logic;

    string TipName = "Tip";
    TextMesh tMesh;

    public override void Init()
    {
        base.Init();
        tMesh = transform.GetChild(0).Find(TipName).GetComponent<TextMesh>();
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime, pos, state, section);
        // At zero HP the unit is marked dead and hidden, yet the logic and the label still update
        // during this same call.
        if (logic.GetHP() <= 0)
        {
            logic.SetState(UnitState.Dead, true);
            Recycle();
        }
        logic.LogicUpdate(deltaTime, pos, state, section);
        UIInfo();
    }

    void UIInfo()
    {
        // Values are truncated: HP 37.8 with a shield of 10 shows as "37" above "10".
        tMesh.text = ((int)logic.GetHP()).ToString() + "  \n" + ((int)logic.GetShield()).ToString();
    }

    #region IAttackLogic

    public void ApplyEffect(AttackLogic attlogic)
    {
        logic.ApplyEffect(attlogic);
    }

    #endregion

    public void Recycle()
    {
        transform.gameObject.SetActive(false);
    }
}
