/*
 * A collectible that spins its Model child and, when a collider on layer 12 enters its trigger,
 * applies an effect chosen by pEConsumeType and then despawns itself through ConsumeLogic. While
 * active it is registered with MapManager: OnEnable adds it and OnDisable removes it.
 */
using UnityEngine;

public class ConsumeProp : MonoBehaviour
{
    public enum EConsumeType
    {
        None,
        Timer,
        Potion,
        Coin,
        Diamond
    }
    public EConsumeType pEConsumeType;

    /// <summary>
    /// 自旋转方向 目前3D道具只有这3个轴
    /// </summary>
    public enum ERotaType
    {
        [RewrieteInspector.Rename("无旋转")]
        None,
        [RewrieteInspector.Rename("X轴")]
        X,
        [RewrieteInspector.Rename("Y轴")]
        Y,
        [RewrieteInspector.Rename("Z轴")]
        Z,
    }
    [RewrieteInspector.Rename("自旋转方向")]
    public ERotaType pERotaType;
    [RewrieteInspector.Rename("自旋转速度")]
    public float pRotaSpeed = 20;

    protected Transform mTrans;
    /// <summary>
    /// 模型
    /// </summary>
    private Transform mTransModel;
    RCPlayerData pd;

    private DLMainPanel DLMainPanel;
    void Awake()
    {
        mTrans = transform;
        // Find returns null when there is no child named Model, and RotaLogic then does nothing.
        mTransModel = mTrans.Find("Model");
    }
    void OnEnable()
    {
        pd = RCPlayerData.Instance;
        // Looked up on every enable, so a reused prop picks up the panel of the current game
        // state.
        DLMainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>() as DLMainPanel;
        if (MapManager.GetInstance() != null)
        {
            MapManager.GetInstance().AddPropMap(mTrans);
        }

    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime equals the fixed step, so pRotaSpeed is degrees per
        // second. At 20 with a 0.02 s step, the model turns 0.4 degrees per tick.
        RotaLogic();
    }
    /// <summary>
    /// 自转处理
    /// </summary>
    void RotaLogic()
    {
        if (mTransModel == null)
        {
            return;
        }

        switch (pERotaType)
        {
            case ERotaType.None:
                return;
            case ERotaType.X:
                mTransModel.Rotate(Vector3.right * pRotaSpeed * Time.deltaTime);
                return;
            case ERotaType.Y:
                // Y spins in the negative direction, unlike X and Z.
                mTransModel.Rotate(-Vector3.up * pRotaSpeed * Time.deltaTime);
                return;
            case ERotaType.Z:
                mTransModel.Rotate(Vector3.forward * pRotaSpeed * Time.deltaTime);
                return;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // 判断是否主角
        if (other.gameObject.layer == 12)
        {
            // Only layer 12 colliders get here. None gives no effect but still despawns below.
            switch (pEConsumeType)
            {
                case EConsumeType.None:
                    break;
                case EConsumeType.Timer:
                    // 时间加
                    pd.ShowTip(20008, 1);
                    pd.AddTime();
                    break;
                // On foot the potion goes to UserCtl.NotifyPotion, which plays the reborn effect
                // and calls RebornRide. While riding, only the HP count label and the tip are
                // updated here.
                case EConsumeType.Potion:
                    // 设对血瓶数据加
                    // 自动吃进直接加血
                    if (SEHCharacterManager.Instance.pPlayer.IsRidingStatue() == false)
                    {
                        SEHCharacterManager.Instance.pPlayer.NotifyPotion();
                    }
                    else
                    {
                        DLMainPanel.HpNum.SetText(RCPlayerData.Instance.GetPropNum(20007).ToString());
                        pd.ShowTip(20007, 1);
                    }

                    break;
                case EConsumeType.Coin:
                    pd.ShowTip(20004, 100);
                    break;
                case EConsumeType.Diamond:
                    pd.ShowTip(20005, 10);
                    break;
                default:
                    break;
            }
            if (ConsumeLogic.Instance != null)
            {
                // Despawn runs after the effect. Without a ConsumeLogic the prop stays in place
                // and can trigger again.
                ConsumeLogic.Instance.DeSpawnConsumeProp(transform);
            }

        }


    }
    void OnDisable()
    {
        if (MapManager.GetInstance() != null)
        {
            MapManager.GetInstance().RemovePropMap(mTrans);
        }
    }
}
