/*
 * Tracks a ride pet's health, energy and hunger. All three refill from SEHDataLibLogic totals on
 * enable and on reset; health and hunger also refill on level-up events from SEHComponent. Each
 * frame, while the pet is in its action state and SEHComponent has started, health and energy
 * regenerate and hunger drains on their own timers. Once hunger is empty, health is drained
 * through SEHRidePet.Die instead. InitInfo must be called before Update does anything.
 */
using UnityEngine;

public class SEHRidePetPhy : MonoBehaviour, SEHComponent.IUpdateRoleEvent {

    //Hp
    private int mHp;
    private float mHpResTimer;
    private int mTotalHp = 1;
    public int pHp { get { return mHp; } }
    public int pTotalHp { get { return mTotalHp; } }

    //体力
    private int mEne;
    private int mTotalEne;
    private float mEneResTimer;
    public int pEne { get { return mEne; } }
    public int pTotalEne { get { return mTotalEne; } }

    //饥饿度
    private int mHun;
    private int mTotalHun;
    private float mHunCostTimer;
    public int pHun { get { return mHun; } }
    public int pTotalHun { get { return mTotalHun; } }

    //引用组件
    private SEHRidePet mSEH;

    public void InitInfo(SEHRidePet seh) {
        mSEH = seh;
    }

    private void OnEnable() {
        // The values are reset before registering, so the pet starts full every time it is
        // enabled. This registration is paired with the unregister in OnDisable.
        ClearInfoData (EClearInfoData.All);
        SingletonNoMono<SEHComponent>.Instance.RegisterNotify (this);
    }

    private void Update() {
        if (mSEH == null)
            return;
        if (!mSEH.IsActionStatue () || !SingletonNoMono<SEHComponent>.Instance.pIsStart)
            return;
        HpResLogic ();
        EneResLogic ();
        HunCostLogic ();
    }

    private void HpResLogic() {
        // Health only regenerates while it is above zero, so a pet at zero health is not revived
        // by regeneration. Each tick also runs the main panel's health flash.
        if (mHp > 0 && mHp < mTotalHp) {
            mHpResTimer += Time.deltaTime;
            if (mHpResTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHpResTime ()) {
                mHpResTimer = 0f;
                PlusHp (SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHpRes ());
                DLMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel> (null, null);
                if (panel != null) {
                    StartCoroutine (panel.FlashEffectHide (1f, panel.HpFlashEffect));
                }
            }
        }
    }

    private void EneResLogic() {
        if (mEne < mTotalEne) {
            mEneResTimer += Time.deltaTime;
            // The timer is set back to zero rather than reduced by the period, so leftover frame
            // time is dropped. For example, a 2 s period reached at 2.05 s loses 0.05 s.
            if (mEneResTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRideEnergyTime ()) {
                mEneResTimer = 0f;
                PlusEne ((int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRideEnergyRes ());
            }
        }
    }

    private void HunCostLogic() {
        // One timer serves both phases. When hunger reaches zero, the time already accumulated
        // carries on toward the health-cost period.
        if (mHun > 0) {
            mHunCostTimer += Time.deltaTime;
            if (mHunCostTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHungerTime ()) {
                mHunCostTimer = 0f;
                ReduceHun ((int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHungerCost ());
            }
        } else if (mHp > 0) {
            mHunCostTimer += Time.deltaTime;
            if (mHunCostTimer >= SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHpCostTime ()) {
                mHunCostTimer = 0f;
                // The health loss goes through SEHRidePet.Die with the configured amount instead
                // of changing mHp here.
                mSEH.Die ((int)SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHpCost ());
            }
        }
    }

    private enum EClearInfoData { All, A0_Hp, A1_Ene, A2_Hun }
    private void ClearInfoData(EClearInfoData type) {
        switch (type) {
        case EClearInfoData.All:
            ResetHp ();
            ResetEnergy ();
            ResetHunger ();
            break;
        case EClearInfoData.A0_Hp:
            ResetHp ();
            break;
        case EClearInfoData.A1_Ene:
            ResetEnergy ();
            break;
        case EClearInfoData.A2_Hun:
            ResetHunger ();
            break;
        }
    }

    private void ResetHp() {
        mTotalHp = SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHpTotal ();
        mHp = mTotalHp;
        mHpResTimer = 0f;
    }

    private void ResetEnergy() {
        mTotalEne = SingletonNoMono<SEHDataLibLogic>.Instance.GetRideEnergyTotal ();
        mEne = mTotalEne;
        mEneResTimer = 0f;
    }

    private void ResetHunger() {
        mTotalHun = SingletonNoMono<SEHDataLibLogic>.Instance.GetRideHungerTotal ();
        mHun = mTotalHun;
        mHunCostTimer = 0f;
    }

    public void NotifyReset() {
        ClearInfoData (EClearInfoData.All);
    }

    public void PlusHp(int value = 1) {
        // The absolute value means a negative argument still adds health. The result is clamped to
        // the total; for example, 8 of 10 plus 5 gives 10.
        mHp += Mathf.Abs (value);
        if (mHp >= mTotalHp)
            mHp = mTotalHp;
    }

    /// <summary>
    /// Health is subtracted unconditionally. The method returns true only when health reaches zero,
    /// which it clamps to; for example, 3 minus 5 gives 0 and returns true.
    /// </summary>
    public bool IsEnoughReduceHp(int value = 1) {
        bool ret = false;
        mHp -= Mathf.Abs (value);
        if (mHp <= 0) {
            mHp = 0;
            ret = true;
        }
        return ret;
    }

    private void PlusEne(int value) {
        mEne += Mathf.Abs (value);
        if (mEne >= mTotalEne)
            mEne = mTotalEne;
    }

    /// <summary>
    /// Unlike health, energy is only spent when there is enough of it. Otherwise it is left
    /// unchanged and false is returned.
    /// </summary>
    public bool IsEnoughEne(int cost) {
        if (mEne < cost)
            return false;
        mEne -= cost;
        return true;
    }

    private void ReduceHun(int value) {
        mHun -= Mathf.Abs (value);
        if (mHun <= 0)
            mHun = 0;
    }

    /// <summary>
    /// Clamped to the hunger total in the same way PlusHp clamps health.
    /// </summary>
    public void PlshHun(int value) {
        mHun += Mathf.Abs (value);
        if (mHun >= mTotalHun)
            mHun = mTotalHun;
    }

    private void OnDisable() {
        SingletonNoMono<SEHComponent>.Instance.UnregisterNotify (this);
    }

    public void UpdateRoleEvent(SEHComponent.ERoleEvent roleEvent) {
        // A level-up refills health and hunger but leaves energy as it is.
        if (roleEvent != SEHComponent.ERoleEvent.UpLvl)
            return;
        ClearInfoData (EClearInfoData.A0_Hp);
        ClearInfoData (EClearInfoData.A2_Hun);
    }
}
