/*
 * Item that, after ItemBase setup, enables the box collider at Point/StartPoint, which is looked
 * up from the root rather than from the first child.
 */
using UnityEngine;

public class NextPropBase : ItemBase {

    private const string StartPoint = "Point/StartPoint";

    public override void Init()
    {
        base.Init();

        Collider collider = transform.Find(StartPoint).GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = true;
        }
    }
}
