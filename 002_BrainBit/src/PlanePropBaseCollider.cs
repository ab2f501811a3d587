/*
 * When a layer-12 object enters, a WingmanProp adds a wingman, and every type then recycles its
 * parent.
 */
using UnityEngine;

public class PlanePropBaseCollider : BaseCollider {


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) {
			switch (type) {
			case PropType.WingmanProp:

				PlanePlayer.Instance.AddWingman ();

				break;
			}

			Recycle ();
		}
	}


}
