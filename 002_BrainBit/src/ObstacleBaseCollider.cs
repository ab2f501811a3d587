/*
 * An obstacle collider that holds a hit value and shows or hides its own GameObject through
 * SetColliderState. On RecycleParent, robot obstacles are set to Die through an ItemBase a fixed
 * number of parents up; other types recycle the parent.
 */
using UnityEngine;

public class ObstacleBaseCollider : BaseCollider {

	/// <summary>
	/// 设置伤害值
	/// </summary>
	public int ObHitValue=1;

	/// <summary>
	/// Only the type reaches base.Init, so TypeData, BaseData and PropSection take the base
	/// defaults 0, "0" and 0.
	/// </summary>
	public override void Init (PropType pType, int data = 0, string dataBase = "0", int _propSection = 0)
	{
		base.Init (pType);
	}

	public override void SetColliderState (bool flag)
	{
		base.SetColliderState (flag);
		this.gameObject.SetActive (flag);
	}

	public override void SetColliderDamage (int value)
	{
		base.SetColliderDamage (value);
		// A zero value leaves ObHitValue as it was.
		if (value != 0) {
			ObHitValue = value;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		
	}

	public override void RecycleParent ()
	{
		// The ItemBase of ObstacleRobot1 sits six parents up, and that of ObstacleRobot2 sits
		// seven.
		if (type == PropType.ObstacleRobot1) {
			GameObject temp = transform.parent.parent.parent.parent.parent.parent.gameObject;
			ItemBase ib = temp.GetComponent<ItemBase> ();
			ib.SetRobotBehaviour (Robot2Behaviour.Die);
		} else if (type == PropType.ObstacleRobot2) {
			GameObject temp = transform.parent.parent.parent.parent.parent.parent.parent.gameObject;
			ItemBase ib = temp.GetComponent<ItemBase> ();
			ib.SetRobotBehaviour (Robot2Behaviour.Die);
		} else {
			base.RecycleParent ();
		}

	}

}
