/*
 * Places pickups (clocks, potions, coins, diamonds) at random child positions of this object each
 * time it is enabled. NotifyReset first returns the pickups it spawned last time to
 * GameSpawnManager. It then collects distinct world positions from the children and hands them out
 * in pPropName order, so earlier kinds fill first when slots run short. ConsumeProp instances
 * reach back through the static Instance to despawn themselves on pickup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class ConsumeLogic : MonoBehaviour
{
    /// <summary>
    /// Guards reads of mInstance. Awake writes it directly, so Instance returns whichever
    /// ConsumeLogic woke last.
    /// </summary>
    private static object mLock = new object();
    private static ConsumeLogic mInstance;

    public static ConsumeLogic Instance
    {
        get
        {
            lock (mLock)
            {
                return mInstance;
            }
        }
    }
    Transform mTrans;
    const string PATH = "Prefabs/GameScene/Prop/";

    // 道具生成坐标队列
    List<Vector3> mListPos = new List<Vector3>();
    // 道具队列
    List<Transform> mListTrans = new List<Transform>();


    #region 数量
    [RewrieteInspector.Rename("时钟数量")]
    public int pTimeNum = 3;
    [RewrieteInspector.Rename("血瓶数量")]
    public int pPotionNum = 5;
    [RewrieteInspector.Rename("金币数量")]
    public int pCoinNum = 3;
    [RewrieteInspector.Rename("钻石数量")]
    public int pDiamondNum = 3;
    #endregion 数量

    /// <summary>
    /// Order matters: NotifyReset fills positions in this order. Each name is both the spawn key
    /// and the resource name under PATH.
    /// </summary>
    string[] pPropName = new string[] { "DLZS_shizhong", "DLZS_xueping", "DLZS_jinbi", "DLZS_zuanshi" };

    void Awake()
    {
        mTrans = transform;
        mInstance = this;
    }
    void OnEnable()
    {
        // Every enable rebuilds the layout, so re-enabling the object reshuffles all pickups.
        NotifyReset();
    }
    #region 生成处理
    /// <summary>
    /// 重置
    /// </summary>
    public void NotifyReset()
    {

        // Null entries are skipped, and the list is cleared either way so stale references never
        // survive a reset.
        if (mListTrans.Count > 0)
        {
            for (int i = 0, imax = mListTrans.Count; i < imax; i++)
            {
                if (mListTrans[i] != null)
                {
                    DeSpawnConsumeProp(mListTrans[i]);
                }
            }
            mListTrans.Clear();
        }
        // With no children there are no candidate positions, so nothing is spawned and the old
        // pickups stay removed.
        if (mTrans.childCount > 0)
        {
            // 以道具总数量出发
            int aNum = pTimeNum + pPotionNum + pCoinNum + pDiamondNum;
            // 创建坐标
            mListPos.Clear();
            // Stops when aNum distinct positions have been collected. Children sharing a
            // position count once, so aNum is capped at the number of different positions.
            HashSet<Vector3> tDistinct = new HashSet<Vector3>();
            for (int k = 0, kmax = mTrans.childCount; k < kmax; k++)
            {
                tDistinct.Add(mTrans.GetChild(k).position);
            }
            aNum = Math.Min(aNum, tDistinct.Count);
            // Draws random child indices until aNum distinct positions are held; the cap above
            // makes sure this ends. If aNum is 0 the body still runs once and keeps one position,
            // which no prop then uses.
            do
            {
                // 随机获得下标
                int a1 = UnityEngine.Random.Range(0, mTrans.childCount);
                // 根据下标获取坐标
                Vector3 tPos = mTrans.GetChild(a1).position;
                if (!mListPos.Contains(tPos))
                {
                    mListPos.Add(tPos);
                }
                //  无限继续
            } while (mListPos.Count < aNum);
            // 生产临时变量名
            int aCreNum = 0;
            Transform aTrans;
            // 按道具名字进行循环
            // 最后一个生成下标处理
            int _LastIndex = 0;
            // Example: the default counts 3, 5, 3 and 3 need 14 slots. With 10 distinct positions,
            // clocks take slots 0–2, potions 3–7, coins 8–9, and no diamonds are placed.
            for (int i = 0, imax = pPropName.Length; i < imax; i++)
            {
                switch (pPropName[i])
                {
                    // 时钟
                    case "DLZS_shizhong":
                        aCreNum = pTimeNum;
                        break;
                    case "DLZS_xueping":
                        aCreNum = pPotionNum;
                        break;
                    case "DLZS_jinbi":
                        aCreNum = pCoinNum;
                        break;
                    case "DLZS_zuanshi":
                        aCreNum = pDiamondNum;
                        break;
                }

                // _LastIndex advances only on a successful spawn, so a failed spawn does not use
                // up a position, but it does use one of that kind's count.
                for (int j = 0; j < aCreNum && _LastIndex < mListPos.Count; j++)
                {
                    aTrans = SpawnConsumeProp(pPropName[i]);
                    if (aTrans != null)
                    {
                        mListTrans.Add(aTrans);
                        aTrans.position = mListPos[_LastIndex];
                        _LastIndex++;
                    }
                }
            }
        }

    }
    /// <summary>生成消耗品</summary>
    /// <param name="name">Name.</param>
    Transform SpawnConsumeProp(string name)
    {

        // The bare name is the spawn key, and PATH plus the name is the resource path.
        Transform tTrans = GameSpawnManager.Instance.SpawnProp(name, PATH + name, 1);

        return tTrans;
    }
    /// <summary>回收消耗品</summary>
    /// <param name="trans">Trans.</param>
    public void DeSpawnConsumeProp(Transform trans)
    {
        // Null is ignored. The transform stays in mListTrans until the next NotifyReset clears it.
        if (trans != null)
        {
            GameSpawnManager.Instance.DespawnProp(trans);
        }
    }
    #endregion
}
