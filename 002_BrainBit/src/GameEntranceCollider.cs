/*
 * An entrance collider that, on Init, disables the animator on the parent's first child and hides
 * every child of it. When a layer-12 object enters as DisappearPoint, it enables that animator and
 * disables the Collider child.
 */
using UnityEngine;


public class GameEntranceCollider : BaseCollider {

	private Animator mAnimator=null;

	public override void Init (PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0)
	{
		base.Init (_pType, _data, _baseData,_propSection);
		mAnimator=goTf_PParent.GetChild(0).GetComponent<Animator>();
		mAnimator.enabled=false;

		int _childCount=goTf_PParent.GetChild(0).childCount;

		for(int i=0;i<_childCount;i++)
		{
			goTf_PParent.GetChild(0).GetChild(i).gameObject.SetActive(false);
		}
		// The Collider child sits under the first child, so the loop just hid it; this makes it
		// the only active child again.
		SetCollider(true);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) 
		{
			switch (type) 
			{
			case PropType.DisappearPoint:
				mAnimator.enabled = true;
				SetCollider(false);
				break;
			}
		}
	}
}
