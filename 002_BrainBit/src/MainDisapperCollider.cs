/*
 * Fades out the materials under ColliderAni's first child when a layer-12 object enters as
 * DisappearPoint, then hides the ColliderAni object. Init caches each MeshRenderer's material with
 * a start alpha: 1.0 for objects named Quad and 0.5 for others. It then writes that alpha into
 * _TintColor and enables the BoxCollider. The trigger disables the box and starts the fade that
 * Update carries out.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainDisapperCollider : ActionBaseCollider {

	private const string NAME = "_TintColor";

	private Dictionary<Material, float> mMaterialDic=new Dictionary<Material, float>();

	private int mData=0;
	private bool mIsLerp = false;

	private BoxCollider bc;

	public override void Init (PropType _pType, int _data = 0, string _baseData = "0", int _propSection = 0)
	{
		base.Init (_pType, _data, _baseData,_propSection);

		mIsLerp = false;

		SetCollider(true);

		InitMainSceneDisapper ();

		ResetMainDisapper ();

		bc = (BoxCollider)GetComponent (typeof(BoxCollider));

		bc.enabled = true;
	}



	private void InitMainSceneDisapper()
	{
		// The dictionary is built only once, so a reused object keeps its first materials and Init
		// only resets their alpha.
		if (mMaterialDic.Count > 0)
			return;

		MeshRenderer[] mrArr = ColliderAni.transform.GetChild (0).GetComponentsInChildren<MeshRenderer> ();

		foreach (MeshRenderer mr in mrArr) 
		{
			if (mr.gameObject.name == "Quad") 
			{
				// Renderer.material yields the renderer's own material instance, so the fade
				// leaves the shared asset alone.
				mMaterialDic.Add (mr.material, 1.0f);
			} else 
			{
				mMaterialDic.Add (mr.material, 0.5f);
			}
		}
	}

	private void ResetMainDisapper()
	{
		foreach (KeyValuePair<Material, float> pair in mMaterialDic) 
		{
			Color col = pair.Key.GetColor (NAME);
			col.a = pair.Value;
			pair.Key.SetColor (NAME, col);
		}
	}

	void Update()
	{
		if (mIsLerp && mMaterialDic.Count > 0) 
		{
			foreach (KeyValuePair<Material, float> pair in mMaterialDic) 
			{
				Color col = pair.Key.GetColor (NAME);
				// Each frame alpha moves 4*deltaTime of the way to 0. At 60 fps, 1.0 becomes about
				// 0.933, so alpha only nears zero and the 0.005 threshold ends the fade.
				col.a = Mathf.Lerp (col.a, 0, Time.deltaTime * 4);
				pair.Key.SetColor (NAME, col);

				// Any single material at or below 0.005 stops the fade for all of them and hides
				// the object. The rest keep the alpha they reached.
				if (col.a <= 0.005f) 
				{
					this.mIsLerp = false;
					ColliderAni.transform.gameObject.SetActive (false);
				}
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 12) 
		{
			switch (type) 
			{
			case PropType.DisappearPoint:
				bc.enabled = false;
				mIsLerp = true;
				break;
			}
		}
	}
}
