/*
 * On Init, finds the Escene_02_019 animator under the parent's first child, disables it and hides
 * every child except dark_Quad. A layer-12 object entering as DisappearPoint later enables the
 * animator and turns off the Collider child.
 */
using UnityEngine;


public class GameDisapperCollider : ActionBaseCollider {

	private Animator mGameDisAnimator=null;

	public override void Init (PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0)
	{
		base.Init (_pType, _data, _baseData,_propSection);

		InitGameSceneDisapper ();
	}

	private void InitGameSceneDisapper()
	{
		mGameDisAnimator = goTf_PParent.GetChild (0).Find ("EffectAnimation/Escene_02_019").GetComponent<Animator> ();

		// The animator object is switched off while it is prepared, then switched back on at the
		// end with the animator still disabled.
		mGameDisAnimator.gameObject.SetActive (false);

		mGameDisAnimator.enabled = false;
        int childcount = mGameDisAnimator.transform.childCount;
        // childCount is read once, and hiding children does not change it.
        for (int i = 0; i < childcount; i++)
        {
            GameObject child = mGameDisAnimator.transform.GetChild(i).gameObject;
            if (child.name != "dark_Quad")
            {
                child.SetActive(false);
            }
        }
        mGameDisAnimator.gameObject.SetActive (true);
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) {
			switch (type) 
			{
			case PropType.DisappearPoint:
				mGameDisAnimator.enabled = true;
				SetCollider(false);
				break;
			}
		}
	}

}
