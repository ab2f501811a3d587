/*
 * Coin prop that resets HaveReplace on each Init and otherwise behaves as PropBase.
 */
using UnityEngine;

public class PropCoinBase : PropBase
{
	public bool BeReplace;
	public float ReplaceDic;
	private bool HaveReplace;

	public override void Init()
	{
		base.Init();
		this.HaveReplace = false;
	}

	/// <summary>
	/// Adds nothing to the base update.
	/// </summary>
	public override void UpdateSectionState(float deltaTime, Vector3 pos, int state, int section)
	{
		base.UpdateSectionState(deltaTime, pos, state, section);
	}
}
