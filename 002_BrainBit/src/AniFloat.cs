/*
 * Plays an idle clip from the Ground child's Animation at Init and switches to the action clip at
 * StartAni, showing the optional ground effect at the same time.
 */
using UnityEngine;

public class AniFloat : AniBase
{
    private const string GroundName = "Ground";          //地面
    private const string GroundEffect = "Ground/Escene_02_016";          //地面
    private const string ActionKeyName = "Action";
    private string ActionName;
    private Animation GroundAni;
    private Transform GroundEffectTF;

    public override void Init()
    {
        base.Init();
        GroundAni = transform.GetChild(0).Find(GroundName).GetComponent<Animation>();
        GroundEffectTF = transform.GetChild(0).Find(GroundEffect);
        // The ground effect may be absent; the null check lets such objects skip it.
        if (GroundEffectTF != null)
        {
            GroundEffectTF.gameObject.SetActive(false);
        }

        foreach (AnimationState ag in GroundAni)
        {
            // Clips are matched by substring in this order, so a name holding both keys counts as
            // idle.
            if (ag.name.Contains(IdleKeyName))
            {
                IdleName = ag.name;
            }
            else if (ag .name.Contains(ActionKeyName))
            {
                ActionName = ag.name;
            }
        }
        GroundAni.Play(IdleName);
    }

    public override void StartAni()
    {
        base.StartAni();
        GroundAni.Play(ActionName);
        if (GroundEffectTF != null)
        {
            GroundEffectTF.gameObject.SetActive(true);
        }
    }
}
