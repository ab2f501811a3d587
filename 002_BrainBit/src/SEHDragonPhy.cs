/*
 * Tracks a dragon's health, energy and hunger, reading totals and timing from SEHDataLibLogic.
 * Each frame, once InitInfo has set the owner and it reports an action state, three timers run:
 * health regains only while alive, below its cap and not starving; energy refills up to its cap;
 * hunger drains to zero. After hunger hits zero, a periodic amount is passed to the owner's Die
 * while health is above zero. Every stat refills to its total on enable and on NotifyReset, and
 * health and hunger refill on a level-up event from SEHComponent, with which this component
 * registers while enabled.
 */
using UnityEngine;

public class SEHDragonPhy : MonoBehaviour, SEHComponent.IUpdateRoleEvent
{
    #region 数值属性
    private int mHp;//现有血量
    private float mHpResTimer;//自动恢复计时器
    public int pHp
    {
        get
        {
            return mHp;
        }
    }
    /// <summary>
    /// This stays 1 only until OnEnable reads the real total.
    /// </summary>
    private int mTotalHp = 1;//血量上限
    public int pTotalHp
    {
        get
        {
            return mTotalHp;
        }
    }
    private int mEne;//现有我能量
    private int mTotalEne;//能量上限
    private float mEneResTimer;//能量恢复计时器
    public int pEne
    {
        get
        {
            return mEne;
        }
    }
    public int pTotalEne
    {
        get
        {
            return mTotalEne;
        }
    }
    private int mHun;//现有饥饿度
    private int mTotalHun;//饥饿度上限
    private float mHunCostTimer;//饥饿度消耗计时器
    public int pHun
    {
        get
        {
            return mHun;
        }
    }
    public int pTotalHun
    {
        get
        {
            return mTotalHun;
        }
    }
    #endregion
    private SEHDragon mSEH;
    #region 外部接口
    public void InitInfo(SEHDragon seh)
    {
        mSEH = seh;
    }
    #endregion
    #region MonoBehaviour
    private void OnEnable()
    {
        // Stats refill before registering, so every enable starts from the totals.
        ClearInfoData( EClearInfoData.All );
        SingletonNoMono<SEHComponent>.Instance.RegisterNotify(this);
    }
    private void Update()
    {
        if (mSEH == null)
        {
            return;
        }
        if (!(mSEH.IsActionStatue()))
        {
            return;
        }
        HpResLogic();
        EneResLogic();
        HunCostLogic();
    }
    #endregion
    #region 核心方法
    private void HpResLogic()
    {
        if (mHp > 0 && mHp < mTotalHp && mHun > 0)
        {
            mHpResTimer += Time.deltaTime;
            if (mHpResTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHpResTime())
            {
                // The timer restarts at zero rather than subtracting the period, so any frame
                // overshoot is dropped.
                mHpResTimer = 0f;
                PlusHp(SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHpRes());
            }
        }
    }
    private void EneResLogic()
    {
        if (mEne < mTotalEne)
        {
            mEneResTimer += Time.deltaTime;
            if (mEneResTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleEnergyTime())
            {
                mEneResTimer = 0f;
                // Example: energy of 8 out of 10 plus 5 gives 13, which PlusEne clamps to 10.
                PlusEne((int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleEnergyRes());
            }
        }
    }
    private void HunCostLogic()
    {
        //mHun > 0
        if (mHun > 0)
        {
            mHunCostTimer += Time.deltaTime;
            if (mHunCostTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHungerTime())
            {
                mHunCostTimer = 0f;
                ReduceHun((int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHungerCost());
            }
        }
        //mHun==0
        else if (mHp > 0)
        {
            // While starving, the same timer counts toward GetRoleHpCostTime, and each period
            // hands GetRideHpCost to the owner's Die instead of lowering mHun.
            mHunCostTimer += Time.deltaTime;
            if (mHunCostTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHpCostTime())
            {
                mHunCostTimer = 0f;
                mSEH.Die((int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHpCost());
            }
        }
    }
    #endregion
    #region 清除血量、能量、饥饿值
    private enum EClearInfoData
    {
        All,
        A0_Hp,
        A1_Ene,
        A2_Hun
    }
    private void ClearInfoData(EClearInfoData type)
    {
        switch (type)
        {
            case EClearInfoData.All:
                ResetHp();
                ResetEnergy();
                ResetHunger();
                break;
            case EClearInfoData.A0_Hp:
                ResetHp();
                break;
            case EClearInfoData.A1_Ene:
                ResetEnergy();
                break;
            case EClearInfoData.A2_Hun:
                ResetHunger();
                break;
            default:
                break;
        }
    }
    private void ResetHp()
    {
        mTotalHp = (int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHpTotal();
        mHp = mTotalHp;
        mHpResTimer = 0f;
    }
    private void ResetEnergy()
    {
        mTotalEne = (int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleEnergyTotal();
        mEne = mTotalEne;
        mEneResTimer = 0f;
    }
    private void ResetHunger()
    {
        mTotalHun = (int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRoleHungerTotal();
        mHun = mTotalHun;
        mHunCostTimer = 0f;
    }
    #endregion
    #region SEHComponent.IUpdateRoleEvent
    public void NotifyReset()
    {
        ClearInfoData(EClearInfoData.All);
    }
    public void PlusHp(int value = 1)
    {
        // Mathf.Abs makes any sign heal: PlusHp(-3) adds 3, and the result is then capped at the
        // total.
        mHp += Mathf.Abs(value);
        if (mHp >= mTotalHp)
        {
            mHp = mTotalHp;
        }
    }
    /// <summary>
    /// This always subtracts and returns true only when health reaches zero: 3 minus 5 gives -2,
    /// clamped to 0, so it returns true; 5 minus 3 leaves 2 and returns false.
    /// </summary>
    public bool IsEnoughReduceHp(int value = 1)
    {
        bool result = false;

        mHp -= Mathf.Abs(value);
        //血量不足则死亡
        if (mHp <= 0)
        {
            mHp = 0;
            result = true;
        }

        return result;
    }
    private void PlusEne(int value)
    {
        mEne += Mathf.Abs(value);
        if (mEne >= mTotalEne)
        {
            mEne = mTotalEne;
        }
    }
    /// <summary>
    /// Energy is deducted only when affordable: energy 4 with cost 5 returns false and leaves 4,
    /// while cost 4 returns true and leaves 0. Unlike the other methods, the cost is not passed
    /// through Mathf.Abs.
    /// </summary>
    public bool IsEnoughEne(int cost)
    {
        if (mEne < cost)
        {
            return false;
        }
        mEne -= cost;
        return true;
    }
    private void ReduceHun(int value)
    {
        mHun -= Mathf.Abs(value);
        if (mHun <= 0)
        {
            mHun = 0;
        }
    }
    /// <summary>
    /// Adds the absolute value, capped at the hunger total.
    /// </summary>
    public void PlshHun(int value)
    {
        mHun += Mathf.Abs(value);
        if (mHun >= mTotalHun)
        {
            mHun = mTotalHun;
        }
    }
    private void OnDisable()
    {
        // Pairs with the registration in OnEnable.
        SingletonNoMono<SEHComponent>.Instance.UnregisterNotify(this);
    }
    public void UpdateRoleEvent(SEHComponent.ERoleEvent roleEvent)
    {
        switch (roleEvent)
        {
            case SEHComponent.ERoleEvent.UpLvl:
                {
                    // Energy is left as it is; only health and hunger are refilled from freshly
                    // read totals.
                    ClearInfoData(EClearInfoData.A0_Hp);
                    ClearInfoData(EClearInfoData.A2_Hun);
                    if (mSEH != null)
                    {
                        mSEH.NotifyLvlUpEft();
                    }
                }
                break;
            default:
                break;
        }
    }
    #endregion
}
