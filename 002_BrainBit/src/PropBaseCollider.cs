/*
 * Recycles its parent when the layer-12 object named PropTrigger enters.
 */
using UnityEngine;

public class PropBaseCollider : BaseCollider {
			

	void OnTriggerEnter(Collider other)
	{


		if (other.gameObject.layer == 12 &&
			other.gameObject.name == "PropTrigger") 
		{
			Recycle ();
		}
	}




}
