/*
 * Plays named audio clips, each on its own AudioSource under one persistent manager object, and
 * tracks them in AudioDic by id. PlayAudio creates the source on first use, restarts it on later
 * calls, and mutes it by the player's music or sound setting. Music-wide calls such as stopping,
 * muting and resuming act on every entry of type Music. Update drives a crossfade state machine
 * between mCurAudio and mNextAudio: Start fades the current track down, Middle fades the next one
 * up, and End restores full volume and clears both references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHAudioManager : MonoBehaviour
{
    /// <summary>
    /// 切换状态
    /// </summary>
    private ESwitchType mESwitchType;

    private enum ESwitchType
    {
        None,
        Start,
        Middle,
        End,
    }
    /// <summary>
    /// 切换计时
    /// </summary>
    private float mSwitchCount = 0;

    /// <summary>
    /// 当前声音
    /// </summary>
    private SEHAudioUnit mCurAudio;
    /// <summary>
    /// 下一个声音
    /// </summary>
    private SEHAudioUnit mNextAudio;

    private static object mLock = new object();
    private static SEHAudioManager mInstance = null;

    // 预加载的声音   声音不要超过30秒。
    private string[] mPreLoadName = new string[] { "sprint1", "Background1", "jiesuanbeijing" };
    private Dictionary<string, AudioClip> mDicPreLoad = new Dictionary<string, AudioClip>();

    /// <summary>
    /// One entry per audio id; a repeated id reuses its existing AudioSource instead of creating a
    /// second one.
    /// </summary>
    private Dictionary<string, SEHAudioUnit> AudioDic = new Dictionary<string, SEHAudioUnit>();

    /// <summary>
    /// 全局音频播放
    /// </summary>
    public static SEHAudioManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (null == mInstance)
                {
                    GameObject g = new GameObject("SEHAudioManager");

                    mInstance = g.AddComponent<SEHAudioManager>();
                    // Init adds the AudioListener to the new object, so there is one listener on
                    // the manager itself.
                    Init();

                    DontDestroyOnLoad(g);
                }

                return mInstance;
            }
        }
    }

    private static void Init()
    {
        mInstance.gameObject.AddComponent<AudioListener>();
    }

    public void PreLoad()
    {
        GameInterface.Instance.StartCoroutine(DealyPreLoad());
    }

    /// <summary>
    /// Runs as a coroutine on GameInterface so loading is spread over frames. Names that are
    /// already cached are skipped. A missing clip is logged and skipped without the short wait.
    /// </summary>
    IEnumerator DealyPreLoad()
    {
        for (int i = 0, Max = mPreLoadName.Length; i < Max; i++)
        {
            if (mDicPreLoad.ContainsKey(mPreLoadName[i])) continue;
            //
            var clip = Resources.Load<AudioClip>(string.Format("Audio/{0}", mPreLoadName[i]));
            if (clip == null)
            {
                Debug.LogError("没有这个声音 = " + mPreLoadName[i]);
                continue;
            }
            //
            mDicPreLoad.Add(mPreLoadName[i], clip);
            yield return new WaitForSeconds(0.01f);
        }
    }


    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="audio"></param>
    /// <param name="loop"></param>
    /// <param name="type"></param>
    public SEHAudioUnit PlayAudio(string audioId, bool loop = false, bool isPlayOnAwake = true, AudioType type = AudioType.Sound)
    {
        SEHAudioUnit audioUnit = null;
        // For a new id the clip comes from the preload cache first and from Resources/Audio/<id>
        // otherwise. The new child object's AudioSource starts playing at once.
        if (!AudioDic.ContainsKey(audioId))
        {
            AudioClip clip = null;
            if (mDicPreLoad.ContainsKey(audioId))
            {
                clip = mDicPreLoad[audioId];
            }
            else
            {
                clip = Resources.Load<AudioClip>(string.Format("Audio/{0}", audioId));
            }
            if (clip == null)
            {
                Debug.Log("没有这个声音 = " + audioId);
                return null;
            }
            // 
            GameObject goAudio = new GameObject(string.Format("Audio_{0}", audioId));
            // Parents to the static instance's transform, so all sources sit under the single
            // manager object.
            goAudio.transform.parent = mInstance.transform;
            goAudio.transform.localPosition = Vector3.zero;
            var audioSource = goAudio.AddComponent<AudioSource>();
            audioSource.clip = clip;
            audioSource.loop = loop;
            audioSource.playOnAwake = isPlayOnAwake;
            audioSource.Play();
            //
            audioUnit = new SEHAudioUnit(audioId, type, audioSource);
            // add
            AudioDic.Add(audioId, audioUnit);
        }
        else
        {
            // For a known id, loop and playOnAwake are left as first set, and the clip restarts
            // from the beginning if it is already playing.
            audioUnit = AudioDic[audioId] as SEHAudioUnit;
            if (audioUnit != null)
            {
                // 声音是否在播放中
                if (audioUnit.pAudioSource.isPlaying)
                {
                    audioUnit.Stop();
                }
                audioUnit.Play();
                //处理背景音乐&音乐音效
            }
        }
        // Muting uses the type passed in this call, not the type stored on the unit.
        if (type == AudioType.Music)
        {
            // Music is only ever muted here, never unmuted, while sound is set both ways.
            if (!RCPlayerData.Instance.pIsMusic)
            {
                audioUnit.pAudioSource.mute = true;
            }
        }
        else
        {
            if (!RCPlayerData.Instance.pIsSound)
            {
                audioUnit.pAudioSource.mute = true;
            }
            else
            {
                audioUnit.pAudioSource.mute = false;
            }

        }
        return audioUnit;
    }

    public SEHAudioUnit PlayerAudioSoundPitch(string audioId, float _value)
    {
        SEHAudioUnit audioUnit = null;
        audioUnit = PlayAudio(audioId);
        // Pitch is applied after PlayAudio has already started or restarted the clip.
        audioUnit.Pitch(_value);
        return audioUnit;
    }
    /// <summary>
    /// 获取声音时长
    /// </summary>
    /// <param name="audioId"></param>
    /// <returns></returns>
    public float GetAudioTime(string audioId)
    {
        if (AudioDic.ContainsKey(audioId))
        {
            // Returns the clip length in seconds; an unknown id gives 0.
            return AudioDic[audioId].pAudioSource.clip.length;
        }
        return 0;
    }

    /// <summary>
    ///  关闭某个声音
    /// </summary>
    /// <param name="audioId"></param>
    public void StopAudio(string audioId)
    {
        if (AudioDic.ContainsKey(audioId))
        {
            AudioDic[audioId].Stop();
        }
    }

    /// <summary>
    /// 关闭背景音乐
    /// </summary>
    public void StopBackground()
    {
        foreach (var key in AudioDic.Keys)
        {
            if (AudioDic[key].pAudioType == AudioType.Music)
            {
                if (AudioDic[key].pAudioSource.isPlaying)
                {
                    // Before stopping, GetAudio records the playing music unit in mCurAudio.
                    GetAudio(ref mCurAudio);
                }
                AudioDic[key].Stop();
            }
        }
    }

    /// <summary>
    /// 静音背景音乐
    /// </summary>
    /// <param name="isMute"></param>
    public void MuteBackground(bool isMute)
    {
        foreach (var key in AudioDic.Keys)
        {
            if (AudioDic[key].pAudioType == AudioType.Music)
            {
                AudioDic[key].pAudioSource.mute = isMute;
            }
        }
    }
    public bool IsHasAudio(string audioId)
    {
        return AudioDic.ContainsKey(audioId);
    }

    public void SetAudioPitch(string audio, float pitchTime)
    {
        if (AudioDic.ContainsKey(audio))
        {
            AudioDic[audio].pAudioSource.pitch = pitchTime;
        }
    }
    /// <summary>
    /// 音乐是否在播放中
    /// </summary>
    /// <param name="audioId"></param>
    /// <returns></returns>

    public bool IsAudioPlaying(string audioId)
    {
        bool isPlaying = false;
        if (AudioDic.ContainsKey(audioId))
        {
            SEHAudioUnit audio = AudioDic[audioId];
            if (audio != null)
            {
                isPlaying = audio.pAudioSource.isPlaying;
            }
        }
        return isPlaying;
    }

    public void RemoveAudio(string audioId)
    {
        if (AudioDic.ContainsKey(audioId))
        {
            AudioDic[audioId].Destroy();
            AudioDic.Remove(audioId);
        }
    }

    public void ClearAllAudio()
    {
        if (AudioDic != null)
        {
            foreach (var key in AudioDic.Keys)
            {
                AudioDic[key].Destroy();
            }
            AudioDic.Clear();
        }
        // Resetting the switch state drops the crossfade references that pointed at the units just
        // destroyed.
        SetSwitchStatue(ESwitchType.None);
    }
    public void ResumeBGM(bool resume)
    {
        foreach (var key in AudioDic.Keys)
        {
            if (AudioDic[key].pAudioType == AudioType.Music)
            {
                AudioDic[key].ResumeAudio(resume);
            }
        }
    }
    /// <summary>
    /// 静音处理
    /// </summary>
    /// <param name="_b"></param>
    public void MuteAllAudio(bool _b)
    {
        foreach (var key in AudioDic.Keys)
        {
            AudioDic[key].pAudioSource.mute = _b;
        }
    }
    #region Switch 音频切换相关
    /// <summary>
    /// 切换时间
    /// </summary>
    private float mSwithTime = 5f;
    /// <summary>
    /// 音量变化最小值
    /// </summary>
    private float mMinVolume = 0.01f;

    // Update is called once per frame
    void Update()
    {
        // Each phase counts up from 0, because SetSwitchStatue resets mSwitchCount, and lasts
        // mSwithTime (5 seconds).
        if (mESwitchType != ESwitchType.None)
        {
            mSwitchCount += Time.deltaTime;
            switch (mESwitchType)
            {
                case ESwitchType.Start:
                    // Lerp with t = deltaTime × 0.8 closes about 0.8 of the remaining gap per
                    // second, as an exponential approach. After 5 s about e^-4 ≈ 1.8% of the gap
                    // is left, so a volume of 1 falls to roughly 0.01 + 0.99 × 0.018 ≈ 0.028.
                    mCurAudio.pAudioSource.volume = Mathf.Lerp(mCurAudio.pAudioSource.volume, mMinVolume, Time.deltaTime * 0.8f);
                    if (mSwitchCount >= mSwithTime)
                    {
                        SetSwitchStatue(ESwitchType.Middle);
                    }
                    break;
                case ESwitchType.Middle:
                    // Same exponential approach in reverse: from 0.01 the volume reaches about
                    // 0.98 after 5 s, and End then sets it to exactly 1.
                    mNextAudio.pAudioSource.volume = Mathf.Lerp(mNextAudio.pAudioSource.volume, 1f, Time.deltaTime * 0.8f);
                    if (mSwitchCount >= mSwithTime)
                    {
                        SetSwitchStatue(ESwitchType.End);
                    }
                    break;
                case ESwitchType.End:
                default:
                    break;
            }
        }
    }

    private void ResetSwitchAudio()
    {
        SetSwitchStatue(ESwitchType.None);
        mSwitchCount = 0;
    }

    /// <summary>
    /// 设置切换状态
    /// </summary>
    /// <param name="type"></param>
    private void SetSwitchStatue(ESwitchType type)
    {
        // mSwitchCount is reset here so each new phase times from zero.
        mESwitchType = type;
        mSwitchCount = 0;
        switch (type)
        {
            case ESwitchType.None:
                mCurAudio = null;
                mNextAudio = null;
                break;
            case ESwitchType.Start:
                // 防止出现 mNextAudio 不存在的情况
                GetAudio(ref mNextAudio);
                mCurAudio.Play();
                mNextAudio.Stop();
                break;
            case ESwitchType.Middle:
                mCurAudio.Stop();
                mNextAudio.Play();
                // The next track starts at the minimum volume so the Middle phase can fade it up.
                mNextAudio.pAudioSource.volume = mMinVolume;
                break;
            case ESwitchType.End:
                mNextAudio.pAudioSource.volume = 1f;
                // End never persists: it recurses straight into None, which clears both references
                // and stops Update from running the switch.
                SetSwitchStatue(ESwitchType.None);
                break;
            default:
                break;
        }
    }
    #endregion
    /// <summary>
    /// 获取正在运行的声音
    /// </summary>
    /// <param name="audio"></param>
    private void GetAudio(ref SEHAudioUnit audio)
    {
        // Walks every entry and keeps the last playing Music unit it sees. With none playing,
        // audio is left unchanged.
        foreach (var key in AudioDic.Keys)
        {
            if (AudioDic[key].pAudioType == AudioType.Music)
            {
                if (AudioDic[key].pAudioSource.isPlaying)
                {
                    audio = AudioDic[key];
                }
            }
        }
    }
}
