/*
 * A door collider that enables its Collider child on Init. When a layer-12 object enters with type
 * DisappearPointN, it plays DisappearState and disables that child.
 */
using UnityEngine;

public class DoorBlackBaseCollider : ActionBaseCollider {


	public override void Init (PropType _pType, int _data = 0,string _baseData = "0", int _propSection=0)
	{
		base.Init (_pType, _data, _baseData,_propSection);

		SetCollider(true);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) {
			switch (type) 
				{
				case PropType.DisappearPointN:
					ColliderAni.Play (DisappearState);
					SetCollider(false);
				break;
				}
		}
	}

}
