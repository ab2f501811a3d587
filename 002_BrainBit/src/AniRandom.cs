/*
 * On start, gets an index from RandomHelper using the manager's random prop group and maximum. It
 * then passes that index to every BaseCollider under the Collider node.
 */
using JsonFx.Json;
using UnityEngine;

public class AniRandom : AniBase {

    public override void StartAni() {
        base.StartAni();

        int index = RandomHelper.GetRandomBinary(SceneSectionManager.Instance.RandomPropGroup, SceneSectionManager.Instance.RandomPropMax);
        //Collider
        BaseCollider[] bcArray = transform.GetChild(0).Find("Collider").GetComponentsInChildren<BaseCollider>();

        if (null != bcArray && bcArray.Length > 0) {
            foreach (BaseCollider bc in bcArray) {
                bc.SetTypeData(index);
            }
        }
    }
}
