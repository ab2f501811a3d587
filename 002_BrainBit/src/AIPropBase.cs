/*
 * A PropBase subclass whose Init only runs the base initialisation.
 */
using UnityEngine;

public class AIPropBase : PropBase {

	public override void Init ()
	{
		base.Init ();
	}
}
