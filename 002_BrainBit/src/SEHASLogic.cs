/*
 * Shows one ambient effect at a time around the player, switching to a different random effect
 * every ten seconds while copying the player's position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动大逃杀携程
/// 每隔一段时间随机显示某种特效
/// </summary>
public class SEHASLogic : MonoBehaviour {
    enum EASType
    {
        None,
        Rain,
        Leaves,
        Dandelion,
    }
    //获取实例
    private static SEHASLogic mInstance;
    /// <summary>
    /// Gives the last instance that ran Awake, or null before any has.
    /// </summary>
    public static SEHASLogic Instance { get { lock (mLock) { return mInstance; } } }
    private static object mLock = new object();

    private Transform mTrans;
    EASType mEASType;
    float mTimer = 0f;
    float mTotal = 10;
    Transform mTransPlayer;
    List<EASType> mListRandom = new List<EASType>();

    void Awake()
    {
        mInstance = this;
        mTrans = this.transform;
    }

    void OnEnable()
    {
        mTimer = 0;
        ActiveAct();
    }

    void ActiveAct()
    {
        RandomType();
        SetStatue(mEASType);
    }

    void RandomType()
    {
        mListRandom.Clear();
        foreach (EASType item in System.Enum.GetValues(typeof(EASType)))
        {
            // The current type is excluded. On the first call it is None, so all three types are
            // candidates; after Rain, only Leaves or Dandelion can follow.
            if (item != EASType.None && item != mEASType)
                mListRandom.Add(item);
        }
        mEASType = mListRandom[Random.Range(0, mListRandom.Count)];
    }

    void SetStatue(EASType type)
    {
        mEASType = type;
        for (int i = 0, max = mTrans.childCount; i < max; i++)
        {
            if (mTrans.GetChild(i) != null)
            {
                string name = mTrans.GetChild(i).name;
                // A child is shown only when its name equals the enum name exactly; every other
                // child is hidden.
                mTrans.GetChild(i).gameObject.SetActive(name.Equals(type.ToString()));
            }
        }
    }

    void Update()
    {
        mTimer += Time.deltaTime;
        if (mTimer >= mTotal)
        {
            mTimer = 0;
            ActiveAct();
        }
        if (mTransPlayer == null)
        {
            // A frame that has no player reference only fetches it and returns, so following
            // starts on the next frame.
            mTransPlayer = SingletonNoMono<SEHComponent>.Instance.pPlayer.transform;
            return;
        }
        mTrans.position = mTransPlayer.position;
        mTrans.rotation = mTransPlayer.rotation;
    }
}
