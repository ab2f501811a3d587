/*
 * Robot built on AniActBase that toggles effect nodes found by fixed paths under its first child.
 * The targeting effect is shown at Init. The hit effect is shown only while
 * RCPlayerData.Robot_HitMeArse is unset. ControlMeshRender can hide the mesh node. Entering Die
 * sets DieFlag, picks a die direction, plays idle, hides both effects and sets that player-data
 * flag.
 */
using UnityEngine;

public class AniRobot2 :  AniActBase{
    private const string TargetingEffectsPath = "Collider/BlueRobot/Bone005/Escene_01_020";
    private Transform TargetingEffects;
    private const string HitMeArseEffectsPath = "Collider/BlueRobot/Bone005/EScene_02_026";
    private Transform HitMeArseEffects;
    public bool ControlMeshRender = false;
    private const string MeshRenderPath = "Collider/BlueRobot";
    private Transform MeshRenderEffects;
    public override void Init() {
        base.Init();
        TargetingEffects = transform.GetChild(0).Find(TargetingEffectsPath);
        if (null != TargetingEffects) {
            TargetingEffects.gameObject.SetActive(true);
        }
        HitMeArseEffects = transform.GetChild(0).Find(HitMeArseEffectsPath);
        if (null != HitMeArseEffects) {
            // Once any robot of this type has entered Die, the flag is set, so robots initialised
            // later start with this effect hidden.
            if (!RCPlayerData.Instance.Robot_HitMeArse) {
                HitMeArseEffects.gameObject.SetActive(true);
            } else {
                HitMeArseEffects.gameObject.SetActive(false);
            }
        }
        MeshRenderEffects = transform.GetChild(0).Find(MeshRenderPath);
        // The mesh node is hidden only when ControlMeshRender is set before Init runs.
        if (null != MeshRenderEffects && ControlMeshRender) {
            MeshRenderEffects.gameObject.SetActive(false);
        }
    }

    public override void StartAni() {
        base.StartAni();
    }

    public override void SetRobotBehaviour(Robot2Behaviour RBehaviour) {
        base.SetRobotBehaviour(RBehaviour);
        if (RBehaviour == Robot2Behaviour.Die) {
            DieFlag = true;
            // The x component lies between -7 and -5.
            mDieDir = new Vector3(-Random.Range(5.0f, 7.0f), Random.Range(10.0f, -10.0f), 0);
            // curRobotBehaviour is recorded as Idle, and the idle clip starts at once through
            // PlayNow. ColliderAni and IdleName come from AniActBase.
            curRobotBehaviour = Robot2Behaviour.Idle;
            ColliderAni.PlayQueued(IdleName, QueueMode.PlayNow);
            if (null != TargetingEffects) {
                TargetingEffects.gameObject.SetActive(false);
            }
            if (!RCPlayerData.Instance.Robot_HitMeArse) {
                RCPlayerData.Instance.Robot_HitMeArse = true;
            }
            if (null != HitMeArseEffects && HitMeArseEffects.gameObject.activeSelf) {
                HitMeArseEffects.gameObject.SetActive(false);
            }
        }
    }
}
