/*
 * When a layer-12 object enters, a TriggerRoad asks SceneSectionManager to trigger props at the
 * parent's position with BaseData. Every type then recycles its parent.
 */
using UnityEngine;

public class TriggerBaseCollider : BaseCollider {



	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.layer == 12) {
			switch (type) 
			{
			case PropType.TriggerRoad:

				SceneSectionManager.Instance.TriggerProp(goTf_PParent.position,BaseData.ToString());
				break;
			}

			Recycle ();
		}
	}
}
