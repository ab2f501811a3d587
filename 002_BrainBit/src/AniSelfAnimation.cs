/*
 * Keeps the SelfAnimation node under the first child hidden from Init until StartAni shows it.
 * Both methods need that node to exist.
 */
using UnityEngine;

public class AniSelfAnimation : AniBase {
    private static string AniTfName = "SelfAnimation";
    private Transform AniTf; 

    public override void Init() {
        base.Init();
        AniTf = transform.GetChild(0).Find(AniTfName);
        AniTf.gameObject.SetActive(false);
    }

    public override void StartAni() {
        base.StartAni();
        AniTf.gameObject.SetActive(true);
    }
}
