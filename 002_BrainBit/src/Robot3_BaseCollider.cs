/*
 * Shows or hides its own GameObject through SetColliderState. When a layer-12 object enters with
 * type ObstacleRobot3 or ObstacleCrab, it sets the ItemBase six parents up to Robot2Behaviour.Die.
 * Other types do nothing.
 */
using UnityEngine;

public class Robot3_BaseCollider : BaseCollider {

	public override void SetColliderState (bool flag)
	{
		base.SetColliderState (flag);
		this.gameObject.SetActive (flag);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) 
		{
			switch(type)
			{
			case PropType.ObstacleRobot3:

				GameObject temp = transform.parent.parent.parent.parent.parent.parent.gameObject;

				ItemBase ib = temp.GetComponent<ItemBase>();

				ib.SetRobotBehaviour(Robot2Behaviour.Die);

				break;

			case PropType.ObstacleCrab:
				GameObject temp1 = transform.parent.parent.parent.parent.parent.parent.gameObject;

				ItemBase ib1 = temp1.GetComponent<ItemBase>();

				ib1.SetRobotBehaviour(Robot2Behaviour.Die);
				break;
			}
		}
	}
}
