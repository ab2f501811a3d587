/*
 * Recycles its parent when a layer-12 object enters. For the two reborn trigger types it first
 * reads the PositionBase three parents up.
 */
using UnityEngine;

public class PositionBaseCollider : BaseCollider {

	void OnTriggerEnter(Collider other)
	{
	
		if (other.gameObject.layer == 12) {
			switch (type) 
			{
			case PropType.TriggerReborn:
				PositionBase tempb = transform.parent.parent.parent.GetComponent<PositionBase> ();
				break;
			case PropType.TriggerRebornAll:
				PositionBase tempa = transform.parent.parent.parent.GetComponent<PositionBase> ();
				break;
			}

			Recycle ();
		}

	}
}
