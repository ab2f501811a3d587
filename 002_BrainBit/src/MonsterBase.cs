/*
 * Obstacle monster that switches its animation to Stand and then Run as the reference position
 * closes in. On trigger contact it switches to Die, but only when CanBeAttack is set.
 */
using UnityEngine;

public class MonsterBase : ObstacleBase 
{
    public bool CanBeAttack;

    public float IdleStartDis = 50;
    public float RunStartDis = 40;

    private Collider targetCollider;

    public override void Init()
    {
        base.Init();
        InitData();

        targetCollider = this.transform.GetChild(0).Find(ColliderNode).GetComponent<Collider>();
        if (targetCollider != null)
        {
            targetCollider.enabled = true;
        }
    }

    private void InitData()
    {
        // Clamps the distances so that RunStartDis ≤ IdleStartDis ≤ PropStartDis. For example,
        // with PropStartDis 30 and the defaults 50 and 40, both become 30 and the Stand band
        // disappears.
        if (PropStartDis < IdleStartDis)
        {
            IdleStartDis = PropStartDis;
        }
        if (IdleStartDis < RunStartDis)
        {
            RunStartDis = IdleStartDis;
        }
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime, pos, state, section);

        if (this.CanBeAttack && aniBase.GetBehaviour(MonsterBehaviour.Die))
        {
            return;
        }
	
        // With the defaults, a gap of 45 chooses Stand and a gap of 35 chooses Run. Beyond
        // IdleStartDis nothing changes.
        if (transform.position.z - pos.z < RunStartDis)
        {
        	SwitchBehaviour(MonsterBehaviour.Run);
        }
        else if (transform.position.z - pos.z < IdleStartDis)
        {
            SwitchBehaviour(MonsterBehaviour.Stand);
        }
    }

    private void SwitchBehaviour(MonsterBehaviour MBehaviour)
    {
        aniBase.SwitchBehaviour(MBehaviour);
        aniBase.UpdateBehaviour();
    }

    private void OnTriggerEnter(Collider collider)
    {
        // Any collider entering triggers death. Disabling targetCollider keeps it from raising
        // further contacts.
        if (this.CanBeAttack)
        {
            SwitchBehaviour(MonsterBehaviour.Die);
            if (targetCollider != null)
            {
                targetCollider.enabled = false;
            }
        }
    }
}
