/*
 * Holds fixed layout values for the main scene as a singleton: camera, role, floor and prop
 * placements, plus per-role animation durations looked up by role id. Role ids map to table
 * positions through GetRoleIndex, which the duration getters use. It also runs an idle voice loop
 * for a role. Every 10 seconds a random clip from the role's configured audio list plays, until
 * StopIdleRoleAudio stops the loop and that role's clips.
 */
using UnityEngine;
using System;
using SmartWarRmg;
using System.Collections.Generic;
using System.Collections;

public class MainSceneDef : SingletonNoMono<MainSceneDef>
{
    /// <summary> 猎场摄像机相对位置 </summary>
    public readonly Vector3 pCameraParentPosition = Vector3.zero;
    /// <summary> 猎场摄像机相对旋转 </summary>
    public readonly Vector3 pCameraParentRotation = new Vector3(0, -90, 0);
    /// <summary> 水族箱摄像机相对位置 </summary>
    public readonly Vector3 pCameraSelectPosition = new Vector3(-1.28f, 7.16f, 0.48f);
    /// <summary> 水族箱摄像机fieldOfView值 </summary>
    public readonly float pCameraSLGView = 27;
    public readonly float pCameraSelectView = 70;
    /// <summary> 主界面摄像机初始相对位置 </summary>
    public readonly Vector3 pCamOriginPos = new Vector3(4.7f, 5.39f, 0);
    /// <summary> 主界面摄像机初始相对旋转 </summary>
    public readonly Vector3 pCamOriginRota = new Vector3(-10.9f, -90, 0);
    public readonly float pCameraMainView = 72;

    /// <summary> 主界面摄像机反弹跳相对位置 </summary>
    public readonly Vector3 pCamUpRolePos = new Vector3(1.4f, 3.7f, 0);
    /// <summary> 主界面摄像机反弹跳相对旋转 </summary>
    public readonly Vector3 pCamUpRoleRota = new Vector3(-14.5f, -90, 0);

    /// <summary>
    /// These are the role ids, and a role's position here is the index used for the per-role
    /// tables. Most of those tables hold four entries, while this array and the floor tables hold
    /// five.
    /// </summary>
    public int[] pRoleName = new int[] { 1101, 2101, 3101, 4101, 5101 };
    /// <summary> 角色渲染摄像机相对位置 </summary>
    public readonly Vector3[] pCamRole = new Vector3[] {
        new Vector3(-0.32f, 1.95f, -3.95f),
        new Vector3(-0.32f, 1.95f, -3.95f),
        new Vector3(-0.32f, 1.95f, -3.95f),
        new Vector3(-0.32f, 1.95f, -3.95f)
    };
    /// <summary> 角色渲染摄像机相对旋转 </summary>
    public readonly Vector3[] pCamRota = new Vector3[] {
        new Vector3(5.026742f, 5.106647f, 0.7140359f),
        new Vector3(5.026742f, 5.106647f, 0.7140359f),
        new Vector3(5.026742f, 5.106647f, 0.7140359f),
        new Vector3(5.026742f, 5.106647f, 0.7140359f)
    };

    /// <summary> 角色相对位置 </summary>
    public readonly Vector3[] pRolePos = new Vector3[] {
        new Vector3(-4.7f, 0.34f, 8.89f), //榛鸡
        new Vector3(-0.094f, 2.733f, 11.092f), //扭角羚
        new Vector3(-5.71f, 5.72f, 13.69f),
        new Vector3(-1.221f, 8.46f, 11.668f) //非洲黑犀牛
    };
    /// <summary> 角色相对旋转 </summary>
    public readonly Vector3[] pRoleRota = new Vector3[] {
        new Vector3(0, 0, 0),
        new Vector3(0, 24.54f, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 35.98f, 0)
    };

    /// <summary> 地板相对位置 </summary>
    public readonly Vector3[] pShadowObjPos = new Vector3[] {
        new Vector3(0.21f, 0.1f, 0.27f),
        new Vector3(0.21f, 0.1f, .27f),
        new Vector3(.21f, .1f, .27f),
        new Vector3(.21f, .1f, .27f),
        new Vector3(.21f, .1f, .27f)
    };
    /// <summary> 地板相对旋转 </summary>
    public readonly Vector3[] pShadowObjRota = new Vector3[] {
        new Vector3(0, -156.12f, 0),
        new Vector3(0, -156.12f, 0),
        new Vector3(0, -156.12f, 0),
        new Vector3(0, -156.12f, 0),
        new Vector3(0, -156.12f, 0)
    };
    /// <summary> 地板相对放缩 </summary>
    public readonly Vector3[] pShadowObjScale = new Vector3[] {
        Vector3.zero,
        Vector3.zero,
        Vector3.zero,
        Vector3.zero,
        Vector3.zero
    };

    /// <summary> 地板摄像机相对位置 </summary>
    public readonly Vector3[] pShadowCamPos = new Vector3[] {
        new Vector3(-0.412f, 0.91f, -2.055f),
        new Vector3(-0.412f, 0.91f, -2.055f),
        new Vector3(-0.412f, 0.91f, -2.055f),
        new Vector3(-0.412f, 0.91f, -2.055f),
        new Vector3(-0.412f, 0.91f, -2.055f)
    };
    /// <summary> 地板摄像机相对旋转 </summary>
    public readonly Vector3[] pShadowCamRota = new Vector3[] {
        new Vector3(0, 12.9312f, 0),
        new Vector3(0, 12.9312f, 0),
        new Vector3(0, 12.9312f, 0),
        new Vector3(0, 12.9312f, 0),
        new Vector3(0, 12.9312f, 0)
    };

    /// <summary> 食物相对位置 </summary>
    public readonly Vector3[] pFeedPropPos = new Vector3[] {
        new Vector3(0, 0.05f, -0.05f),
        new Vector3(0.04f, 0.05f, -0.07f),
        new Vector3(0f, 0f, 0f),
        new Vector3(0, 0.055f, -0.817f)
    };

    /// <summary> 玩具相对位置 </summary>
    public readonly Vector3[] pPlayPropPos = new Vector3[] {
        new Vector3(0f, 0f, 0f),
        new Vector3(0f, 0f, 0f),
        new Vector3(0f, 0f, 0f),
        new Vector3(0f, 0f, 0f)
    };

    /// <summary> 浴球相对位置 </summary>
    public readonly Vector3[] pBathPropPos = new Vector3[] {
        new Vector3(0f, 0f, 0f),
        new Vector3(0.09f, 0.02f, -0.07f),
        new Vector3(0f, 0f, 0f),
        new Vector3(0f, -0.2f, -0.03f)
    };

    /// <summary>
    /// Four duration tables, each holding one value per role position from GetRoleIndex; the
    /// Get...Time methods below return these values unchanged.
    /// </summary>
    private readonly float[] mBoredLastTime = new float[] {
        4.4f,
        3.3000002f, //生气动画时长
        4.33f,
        2.5f
    };
    private readonly float[] mHungryLastTime = new float[] {
        3.34f,
        4.09f, //饥饿动画时长
        5.43f,
        2.42f
    };
    private readonly float[] mDirtyLastTime = new float[] {
        3.3799999f,
        4.13f, //肚子疼动画时长
        2.48f,
        3.3899999f,
    };
    private readonly float[] mHappyLastTime = new float[] {
        4.33f,
        3.1799998f, //开心动画时长
        3.46f,
        2.3899999f
    };

    public UnityEngine.Vector2[] pMoodOffsetPos = new Vector2[] {
        new Vector2(179,508),
        new Vector2(161,460),
        new Vector2(136,525.875f),
        new Vector2(160,446),
    };

    public Vector3 pCurPos
    {
        get;
        set;
    }
    public Vector3 pCurAng
    {
        get;
        set;
    }

    /// <summary>
    /// Returns the position of the first entry equal to roleName, or 0 when none matches, so an
    /// unknown id uses the first role's values. For example, 3101 gives 2 and 9999 gives 0.
    /// </summary>
    public int GetRoleIndex(int roleName)
    {
        int fightIndex = 0;
        for (int i = 0, max = pRoleName.Length; i < max; i++)
        {
            if (pRoleName[i] == roleName)
            {
                fightIndex = i;
                break;
            }
        }
        return fightIndex;
    }

    /// <summary> 查询角色无聊动作时长 </summary>
    public float GetBoredTime(int roleId)
    {
        // For example, GetBoredTime(2101) finds index 1 and returns 3.3000002f. The other getters
        // use the same lookup, so valid ids are those at positions 0 to 3, matching the four table
        // entries.
        return mBoredLastTime[GetRoleIndex(roleId)];
    }
    /// <summary> 查询角色饿动作时长 </summary>
    public float GetHungryTime(int roleId)
    {
        return mHungryLastTime[GetRoleIndex(roleId)];
    }
    /// <summary> 查询角色脏动作时长 </summary>
    public float GetDirtyTime(int roleId)
    {
        return mDirtyLastTime[GetRoleIndex(roleId)];
    }
    /// <summary> 查询角色开心动作时长 </summary>
    public float GetHappyTime(int roleId)
    {
        return mHappyLastTime[GetRoleIndex(roleId)];
    }

    /// <summary>
    /// Tracks one idle-audio chain; each loop pass replaces it with the next coroutine, so it
    /// always names the one still waiting. A second PlayIdleRoleAudio overwrites it, and
    /// StopIdleRoleAudio then stops only the newer chain.
    /// </summary>
    private IEnumerator mCoroutine;
    /// <summary> 循环播放角色Idle声音 </summary>
    public void PlayIdleRoleAudio(int roleId)
    {
        mCoroutine = RoleAudio(roleId);
        // The coroutine runs on GameInterface.Instance, so its lifetime follows that object, not
        // this singleton.
        GameInterface.Instance.StartCoroutine(mCoroutine);
    }

    /// <summary> 播放角色Idle 声音 </summary>
    private IEnumerator RoleAudio(int roleId)
    {
        // Each pass waits 10 seconds, plays one random clip, then starts a fresh coroutine and
        // ends, so the loop repeats until stopped. For example, if it starts at 0 s, clips play at
        // 10 s, 20 s and 30 s.
        yield return new WaitForSeconds(10);
        CommonAudio(roleId);
        PlayIdleRoleAudio(roleId);
    }

    public void StopIdleRoleAudio(int roleId)
    {
        if (mCoroutine != null)
        {
            // Stopping the loop first keeps a pending pass from playing another clip after the
            // clips below are stopped.
            GameInterface.Instance.StopCoroutine(mCoroutine);
        }
        // roleId must be a key in the role config; every clip name in that role's audio list is
        // passed to StopAudio.
        List<string> audioList = ConfigDataT<RCRoleInfoData>.dataMap[roleId].audio;
        foreach (var temp in audioList)
        {
            SEHAudioManager.Instance.StopAudio(temp);
        }
    }

    /// <summary> 播放切换角色声音 </summary>
    public void PlaySwitchRoleAudio(int roleId)
    {
        // Plays a clip immediately and then starts the loop, so the first idle clip follows 10
        // seconds after this one.
        CommonAudio(roleId);
        PlayIdleRoleAudio(roleId);
    }

    private void CommonAudio(int roleId)
    {
        // 随机播放角色声音
        List<string> audioList = ConfigDataT<RCRoleInfoData>.dataMap[roleId].audio;
        // The integer overload of Random.Range excludes its upper bound, so index runs from 0 to
        // Count - 1 and the list must not be empty. For example, three clips give index 0, 1 or 2.
        int index = UnityEngine.Random.Range(0, audioList.Count);
        SEHAudioManager.Instance.PlayAudio(audioList[index], false, true, AudioType.Sound);

    }
    /// <summary> 角色说话时，离开主界面停止所有说话声音 </summary>
    public void StopAllRoleAudio()
    {
        // Calls StopIdleRoleAudio for each id in pRoleName, so every one of them must exist in the
        // role config.
        foreach (int roleId in pRoleName)
        {
            StopIdleRoleAudio(roleId);
        }
    }
}
