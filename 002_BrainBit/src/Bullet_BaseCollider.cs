/*
 * Handles bullet hits by the side the bullet belongs to. An Out-side bullet damages colliders
 * tagged OtherASide by its parent's ExplosionEnergy and recycles those tagged OtherBSide. An
 * Other-side bullet does the same to OurASide and OurBSide. Both the damage taken and the energy
 * dealt go through the AniBase on the parent that BaseCollider.Init stored.
 */
using UnityEngine;

public class Bullet_BaseCollider : BaseCollider {




	public override void Init (PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0)
	{
		base.Init (_pType, _data, _baseData, _propSection);
	}
		
	/// <summary>
	/// Requires Init to have run so goTf_PParent is set, and that parent must carry an AniBase.
	/// </summary>
	public override void ParentDamage (float damage)
	{
		goTf_PParent.GetComponent<AniBase> ().Damage (damage);
	}

	public override float ExplosionEnergy ()
	{
		return goTf_PParent.GetComponent<AniBase> ().ExplosionEnergy ();
	}

	void OnTriggerEnter (Collider other)
	{
		switch (type) 
		{
		// The A and B cases of a side behave the same; only the bullet's side decides which tag
		// family it acts on. The hit collider must carry a BaseCollider.
		case PropType.OutASide:			
			if (other.tag.Equals ("OtherASide")) {
				other.GetComponent<BaseCollider> ().ParentDamage (ExplosionEnergy ());
			} else if (other.tag.Equals ("OtherBSide")) {
				other.GetComponent<BaseCollider> ().RecycleParent ();
			}
			break;
		case PropType.OutBSide:
			if (other.tag.Equals ("OtherASide")) {
				other.GetComponent<BaseCollider> ().ParentDamage (ExplosionEnergy ());

			} else if (other.tag.Equals ("OtherBSide")) {
				other.GetComponent<BaseCollider> ().RecycleParent ();
			}
			break;
		case PropType.OtherASide:
			if (other.tag.Equals ("OurASide")) {
				other.GetComponent<BaseCollider> ().ParentDamage (ExplosionEnergy ());
			} else if (other.tag.Equals ("OurBSide")) {
				other.GetComponent<BaseCollider> ().RecycleParent ();
			}
			break;
		case PropType.OtherBSide:
			if (other.tag.Equals ("OurASide")) {
				other.GetComponent<BaseCollider> ().ParentDamage (ExplosionEnergy ());

			} else if (other.tag.Equals ("OurBSide")) {
				other.GetComponent<BaseCollider> ().RecycleParent ();
			}
			break;
		}
	}

}
