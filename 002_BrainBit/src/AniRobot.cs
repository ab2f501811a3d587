/*
 * Robot prop. At Init it caches the Animation on the Collider node and sorts its clip names into
 * an idle slot and four action slots by key. ResetBaseData then selects one slot by a code from 0
 * to 4, and StartAni plays the selected clip.
 */
using UnityEngine;

public class AniRobot : AniBase {
    private const string ColliderName = "Collider";
    private Animation ColliderAni;

    #region Spline
    private const string ActionLeftKeyName = "ActionLeft";
    private const string ActionRightKeyName = "ActionRight";
    private const string ActionMaxLeftKeyName = "ActionMaxLeft";
    private const string ActionMaxRightKeyName = "ActionMaxRight";
    /// <summary>
    /// Set only by ResetBaseData; a code outside 0–4 keeps the previous choice, and it stays null
    /// if no valid code arrives before StartAni.
    /// </summary>
    private string ActionUseName;

    private string ActionLeftName;
    private string ActionRightName;
    private string ActionMaxLeftName;
    private string ActionMaxRightName;
    #endregion

    public override void Init() {
        base.Init();

        ColliderAni = transform.GetChild(0).Find(ColliderName).GetComponent<Animation>();
        foreach (AnimationState ask in ColliderAni) {

            // IdleKeyName and IdleName are inherited. A clip that matches several keys lands in
            // the first slot checked, and the last enumerated clip for each slot wins.
            if (ask.name.Contains(IdleKeyName)) {
                IdleName = ask.name;
            }
            else if (ask.name.Contains(ActionLeftKeyName)) {
                ActionLeftName = ask.name;
            }
            else if (ask.name.Contains(ActionRightKeyName)) {
                ActionRightName = ask.name;
            }
            else if (ask.name.Contains(ActionMaxLeftKeyName)) {
                ActionMaxLeftName = ask.name;
            }
            else if (ask.name.Contains(ActionMaxRightKeyName)) {
                ActionMaxRightName = ask.name;
            }
        }
    }

    #region Spline

    public override void ResetBaseData(int baseData) {
        base.ResetBaseData(baseData);
        // For example, ResetBaseData(3) selects ActionMaxLeftName, which StartAni then plays. Init
        // must run first so that the slot names are filled.
        switch (baseData) {
            case 0:
                ActionUseName = IdleName;
                break;
            case 1:
                ActionUseName = ActionLeftName;
                break;
            case 2:
                ActionUseName = ActionRightName;
                break;
            case 3:
                ActionUseName = ActionMaxLeftName;
                break;
            case 4:
                ActionUseName = ActionMaxRightName;
                break;
        }
    }

    public override void StartAni() {
        base.StartAni();
        ColliderAni.Play(ActionUseName);
    }

    #endregion

}
