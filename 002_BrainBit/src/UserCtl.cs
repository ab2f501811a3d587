/*
 * Player character controller that sends each action either to its own base-class behaviour or to
 * the ridden pet in mSEHRide, depending on IsRidingStatue. ActiveRide and DeactiveRide set the
 * riding state and the pet reference together, and the Notify methods, HUD getters and GetTransRec
 * branch on that pair. The ride-state getters forward cooldown, effect and status values from the
 * pet, and fall back to 0 or false when no pet is set. While mIsDispaly is true, OnGUI draws a
 * grid of 50-pixel test buttons that call the same Notify methods.
 */
using UnityEngine;

// 运用控制
public class UserCtl : SEHDragon, IMapControl, IProjector
{
    // 相机跟随点
    private Transform mTransCameraPoint;
    /// <summary>
    /// Gates the whole OnGUI panel; while it is false nothing is drawn.
    /// </summary>
    private bool mIsDispaly;

    public Transform pTransCameraPoint
    {
        get
        {
            return mTransCameraPoint;
        }

    }
    /// <summary>
    /// 重写初始化完
    /// </summary>
    protected override void RewriteOnCreate()
    {
        // Registers this instance as the global player through SEHComponent before the camera
        // point lookup.
        SingletonNoMono<SEHComponent>.Instance.pPlayer = this;
        // Null if no child is named CameraPoint, and pTransCameraPoint then returns null.
        mTransCameraPoint = mTrans.Find("CameraPoint");
    }
    // 玩家输入控制
    protected override void OnUserCtl()
    {
    }
    float mRideHeadTimer;
    int mRideHead;

    /// <summary>
    /// Zeroes the head counter and its timer together.
    /// </summary>
    void ResetRideHead()
    {
        mRideHead = 0;
        mRideHeadTimer = 0;
    }
    #region 转换器
    /// <summary>
    /// Always the root transform, even while riding, unlike GetTransRec.
    /// </summary>
    public Transform GetToProjectorTransform()
    {
        return mTrans;
    }
    #endregion

    #region 界面接口
    // 屏幕输出显示
    private void OnGUI()
    {
        // Buttons sit on a four-column grid of 50x50 cells. The else-if chain acts on at most one
        // click per GUI event.
        if (mIsDispaly)
        {
            if (GUI.Button(new Rect(0, 0, 50, 50), "死亡"))
            {
                // Passes 1000 as the death value instead of the default 1.
                NotifyDie(1000);
            }
            else if (GUI.Button(new Rect(50, 0, 50, 50), "进食"))
            {
                NotifyEat();
            }
            else if (GUI.Button(new Rect(100, 0, 50, 50), "骑奔跑"))
            {
                NotifyRun();
            }
            else if (GUI.Button(new Rect(150, 0, 50, 50), "骑践踏"))
            {
                NotifyTrample();
            }
            else if (GUI.Button(new Rect(0, 50, 50, 50), "骑甩尾"))
            {
                NotifyTail();
            }
            else if (GUI.Button(new Rect(50, 50, 50, 50), "骑狂暴"))
            {
                NotifyAngry();
            }
            else if (GUI.Button(new Rect(100, 50, 50, 50), "骑攻击"))
            {
                if (mSEHRide != null)
                {
                    // Blocked while the pet is in an attack animation or the player is shooting,
                    // as in NotifyAtk but without its IsCanAtk check.
                    if (mSEHRide.pIsAtkAni || pIsShootAni)
                    {
                        return;
                    }
                    mSEHRide.CallAtk();
                }
            }
            else if (GUI.Button(new Rect(150, 50, 50, 50), "骑射击"))
            {
                if (mSEHRide != null)
                {
                    if (mSEHRide.pIsAtkAni || pIsShootAni)
                    {
                        return;
                    }
                    CallRideShoot();
                }
            }
            else if (GUI.Button(new Rect(0, 100, 50, 50), "武器切换"))
            {
                NotifySwitch();
            }
            else if (GUI.Button(new Rect(50, 100, 50, 50), "复活"))
            {
                Reborn(false);
            }
            else if (GUI.Button(new Rect(100, 100, 50, 50), "血瓶"))
            {
                // Same path a potion pickup takes: a full heal while riding, a ride reborn on
                // foot.
                NotifyPotion();
            }
            else if (GUI.Button(new Rect(150, 100, 50, 50), "Exp100"))
            {
                // Adds 100 through UpGradeDLLevel and calls Save right after.
                var pd = RCPlayerData.Instance;
                pd.UpGradeDLLevel(100);
                pd.Save();
            }
            else if (GUI.Button(new Rect(0, 150, 50, 50), "1101"))
            {
                // Each of these three buttons switches the ride to the id shown on it.
                SEHCharacterManager.Instance.SwitchRide("1101");
            }
            else if (GUI.Button(new Rect(50, 150, 50, 50), "2101"))
            {
                SEHCharacterManager.Instance.SwitchRide("2101");
            }
            else if (GUI.Button(new Rect(100, 150, 50, 50), "3101"))
            {
                SEHCharacterManager.Instance.SwitchRide("3101");
            }
            else if (GUI.Button(new Rect(150, 150, 50, 50), "震动"))
            {
                SEHCameraLogic.Instance.pShake.SetShake(0.5f, 0.03f, 1);
            }
        }
    }
    #endregion
    #region 状态控制
    #region 骑
    /// <summary>
    /// The state is set before the pet is stored, and DeactiveRide clears the pet before setting
    /// Down. Code run from SetStatue therefore sees the previous pet when mounting and none when
    /// dismounting.
    /// </summary>
    public void ActiveRide(SEHRidePet ride)
    {
        // 状态设置
        SetStatue(ESEHActionType.Ride);
        // 赋值上去
        mSEHRide = ride;
    }
    public void DeactiveRide()
    {
        // 清空骑
        mSEHRide = null;
        // 状态设置
        SetStatue(ESEHActionType.Down);
    }
    #endregion
    #region 移动
    // 前
    public void NotifyForward(bool value)
    {
        // 不在佑骑状态,人本身播放移动动画
        if (!IsRidingStatue())
        {
            // Movement goes to whichever body is active. While riding with no pet set, the input
            // is dropped; the other three directions work the same way.
            base.ActiveForward(value);
        }
        else
        {
            if (mSEHRide != null)
            {
                mSEHRide.ActiveForward(value);
            }
        }
    }
    // 后
    public void NotifyBack(bool value)
    {
        // 不在佑骑状态,人本身播放移动动画
        if (!IsRidingStatue())
        {
            base.ActiveBack(value);
        }
        else
        {
            if (mSEHRide != null)
            {
                mSEHRide.ActiveBack(value);
            }
        }
    }
    // 左
    public void NotifyLeft(bool value)
    {
        // 不在佑骑状态,人本身播放移动动画
        if (!IsRidingStatue())
        {
            base.ActiveLeft(value);
        }
        else
        {
            if (mSEHRide != null)
            {
                mSEHRide.ActiveLeft(value);
            }
        }
    }
    // 右
    public void NotifyRight(bool value)
    {
        // 不在佑骑状态,人本身播放移动动画
        if (!IsRidingStatue())
        {
            base.ActiveRight(value);
        }
        else
        {
            if (mSEHRide != null)
            {
                mSEHRide.ActiveRight(value);
            }
        }
    }
    #endregion
    #region 死亡
    // 死亡
    public void NotifyDie(int value = 1)
    {
        // Set before either branch, so the hurt flag is raised even when riding with no pet and
        // nothing dies.
        SEHGameData.Instance.IsHurt = true;
        if (!IsRidingStatue())
        {
            SEHAudioManager.Instance.PlayAudio("die2");
            base.Die(value);
        }
        else
        {
            if (mSEHRide != null)
            {
                SEHAudioManager.Instance.PlayAudio("die1");
                // Ride deaths play die1 and on-foot deaths play die2.
                mSEHRide.Die(value);
            }
        }
        // The main panel is fetched or created after every death call. IsEffEct is switched on
        // before RefreshHp.
        var pa = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>() as DLMainPanel;
        if (pa != null)
        {
            pa.IsEffEct = true;
            pa.RefreshHp();
        }
    }
    #endregion
    #region 攻击
    // 攻击
    public void NotifyAtk()
    {
        // 不在佑骑状态,人本身播放攻击动画
        if (!IsRidingStatue())
        {
            // On foot, a melee attack when IsCloseStaute is true, otherwise a shot.
            if (IsCloseStaute())
            {
                CallAtk();
            }
            else
            {
                CallShoot();
            }
        }
        else
        {
            if (mSEHRide != null)
            {
                // While riding, the attack is ignored if the pet is attacking, the player is
                // shooting, or the pet reports it cannot attack. Only the melee branch plays
                // attack1.
                if (mSEHRide.pIsAtkAni || pIsShootAni || !mSEHRide.IsCanAtk())
                {
                    return;
                }

                if (mSEHRide.IsCloseStatue())
                {
                    mSEHRide.CallAtk();
                    SEHAudioManager.Instance.PlayAudio("attack1");
                }
                else
                {
                    // A ranged attack while riding goes through the player's CallRideShoot, not
                    // through the pet.
                    CallRideShoot();
                }
            }
        }
    }
    #endregion
    #region 吃
    // 吃
    public void NotifyEat()
    {
        // 不在佑骑状态,人本身播放吃动画
        if (!IsRidingStatue())
        {
            // Plays eat2 on foot and eat1 while riding, and does nothing when riding without a
            // pet.
            SEHAudioManager.Instance.PlayAudio("eat2");
            CallEat();
        }
        else
        {
            if (mSEHRide != null)
            {
                SEHAudioManager.Instance.PlayAudio("eat1");
                mSEHRide.CallEat();
            }
        }
    }
    #endregion
    #region 骑的行为状态
    // 奔跑
    public void NotifyRun()
    {
        // 不在佑骑状态
        if (!IsRidingStatue())
        {
        }
        else
        {
            // Running exists only for the pet; on foot this does nothing.
            if (mSEHRide != null)
            {
                mSEHRide.CallRun();
            }
        }
    }
    // 震踏
    public void NotifyTrample()
    {
        // 在佑骑状态
        if (IsRidingStatue())
        {
            // Trample, tail, angry and head moves do not null-check mSEHRide. They rely on
            // ActiveRide having stored a pet whenever the riding state is on.
            SEHAudioManager.Instance.PlayAudio("skill2");
            mSEHRide.CallTrample();
        }
    }
    // 甩尾
    public void NotifyTail()
    {
        // 在佑骑状态
        if (IsRidingStatue())
        {
            SEHAudioManager.Instance.PlayAudio("skill3");
            mSEHRide.CallTail();
        }
    }
    // 狂暴
    public void NotifyAngry()
    {
        // 在佑骑状态
        if (IsRidingStatue())
        {
            SEHAudioManager.Instance.PlayAudio("skill4");
            mSEHRide.CallAngry();
        }
    }
    // 骑头部转动
    public void NotifyRideHead(float offset)
    {
        // 在佑骑状态
        if (IsRidingStatue())
        {
            // The offset is passed to the pet unchanged.
            mSEHRide.CallHeadMove(offset);
        }
    }
    #endregion
    #region 武器切换
    // 武器切换
    public void NotifySwitch()
    {
        // 不在佑骑状态
        if (!IsRidingStatue())
        {
            // Weapon switching works only on foot; while riding it is ignored.
            CallSwitch();
        }
    }
    #endregion
    #region 返回碰撞框transform
    public Transform GetTransRec()
    {
        // Falls back to the root transform when the active body has no collision component, which
        // includes riding with no pet.
        if (IsRidingStatue())
        {
            if (mSEHRide != null)
            {
                return mSEHRide.GetTransRec();
            }
        }
        else
        {
            if (mSEHCol != null)
            {
                return mSEHCol.GetTransRec();
            }
        }
        return mTrans;

    }

    public Transform GetToMapTransform()
    {
        return mTrans;
    }
    #endregion
    #region 骑奔跑状态
    /// <summary> 获取当前奔跑状态  </summary>
    public bool IsRideRunStatue()
    {
        // Every ride getter below returns false or 0 when no pet is set, so they can be polled at
        // any time.
        if (mSEHRide != null)
        {
            return mSEHRide.IsRunStatue();
        }
        return false;
    }
    /// <summary> 获取当前奔跑特效计时  </summary>
    public float GetRideRunEftTimer()
    {
        if (mSEHRide != null)
        {
            // Paired with GetRideRunEftTotal. Both return 0 without a pet, so dividing one by the
            // other needs a zero guard; the same holds for the other timer and total pairs.
            return mSEHRide.GetRunEftTimer();
        }
        return 0;
    }
    /// <summary> 获取当前奔跑特效总时长  </summary>
    public float GetRideRunEftTotal()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetRunEftTotal();
        }
        return 0;
    }
    /// <summary> 获得当前奔跑CD状态  </summary>
    public bool IsRideRunColdStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsRunRollColdStaute();
        }
        return false;
    }
    /// <summary> 获得当前奔跑CD计时  </summary>
    public float GetRideRunCDTimer()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetRunRollColdTimer();
        }
        return 0;
    }
    /// <summary> 获得当前奔跑CD总时长  </summary>
    public float GetRideRunCDTotal()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetRunRollColdTotal();
        }
        return 0;
    }
    #endregion

    #region 骑践踏状态
    /// <summary> 获取当前践踏状态  </summary>
    public bool IsRideTrampleStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsTrampleStatue();
        }
        return false;
    }
    /// <summary> 获取当前践踏CD状态  </summary>
    public bool IsRideTrampleColdStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsTrampleColdStatue();
        }
        return false;
    }
    /// <summary> 获取当前践踏CD计时  </summary>
    public float GetTrampleColdTimer()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetTrampleColdTimer();
        }
        return 0;
    }
    /// <summary> 获取当前践踏CD总时  </summary>
    public float GetTrampleColdTotal()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetTrampleColdTotal();
        }
        return 0;
    }
    #endregion

    #region 骑甩尾状态
    /// <summary> 获取当前甩尾状态  </summary>
    public bool IsRideTailStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsTailStatue();
        }
        return false;
    }
    /// <summary> 获取当前甩尾CD状态  </summary>
    public bool IsRideTailColdStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsTailColdStatue();
        }
        return false;
    }
    /// <summary> 获取当前甩尾CD计时  </summary>
    public float GetRideTailColdTimer()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetTailColdTimer();
        }
        return 0;
    }
    /// <summary> 获取当前甩尾CD总时  </summary>
    public float GetRideTailColdTotal()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetTailColdTotal();
        }
        return 0;
    }
    #endregion

    #region 骑狂暴状态
    /// <summary> 获得当前狂暴状态  </summary>
    public bool IsAngryStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsAngryStatue();
        }
        return false;
    }
    /// <summary> 获得当前狂暴冷却状态  </summary>
    public bool IsRideAngryColdStatue()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.IsAngryColdStatue();
        }
        return false;
    }
    /// <summary> 获得当前狂暴特效计时  </summary>
    public float GetRideAngryEftTimer()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetAngryEftTimer();
        }
        return 0;
    }
    /// <summary> 获得当前狂暴特效总时长  </summary>
    public float GetRideAngryEftTotal()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetAngryEftTotal();
        }
        return 0;
    }
    /// <summary> 获得当前狂暴冷却计时  </summary>
    public float GetRideAngryColdTimer()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetAngryColdTimer();
        }
        return 0;
    }
    /// <summary> 获得当前狂暴冷却总时 </summary>
    public float GetRideAngryColdTotal()
    {
        if (mSEHRide != null)
        {
            return mSEHRide.GetAngryColdTotal();
        }
        return 0;
    }
    #endregion
    #region 上Ui的数值

    /// <summary>  获得当前骑最大总生命值 </summary>
    public int GetCurTotalHp()
    {
        // These values come from the pet's stats while riding and from the player's own otherwise,
        // and a missing stats component yields 0. Unlike the getters above, the riding branch
        // expects mSEHRide to be set.
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                return mSEHRide.pSEHPhy.pTotalHp;
            }
            return 0;
        }
        else
        {
            if (mSEHPhy != null)
            {
                return mSEHPhy.pTotalHp;
            }
            return 0;
        }
    }
    /// <summary>  获得当前骑的生命值  </summary>
    public int GetCurHp()
    {
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                return mSEHRide.pSEHPhy.pHp;
            }
            return 0;
        }
        else
        {
            if (mSEHPhy != null)
            {
                return mSEHPhy.pHp;
            }
            return 0;
        }
    }
    /// <summary>  获得当前骑的最大总耐力 </summary>
    public int GetCurTotalEnergy()
    {
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                return mSEHRide.pSEHPhy.pTotalEne;
            }
            return 0;
        }
        else
        {
            if (mSEHPhy != null)
            {
                return mSEHPhy.pTotalEne;
            }
            return 0;
        }
    }
    /// <summary>  获得当前骑的耐力值  </summary>
    public int GetCurEnergy()
    {
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                return mSEHRide.pSEHPhy.pEne;
            }
            return 0;
        }
        else
        {
            if (mSEHPhy != null)
            {
                return mSEHPhy.pEne;
            }
            return 0;
        }
    }
    /// <summary>  获得当前骑的最大总饱食值  </summary>
    public int GetCurTotalHunger()
    {
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                return mSEHRide.pSEHPhy.pTotalHun;
            }
            return 0;
        }
        else
        {
            if (mSEHPhy != null)
            {
                return mSEHPhy.pTotalHun;
            }
            return 0;
        }
    }
    /// <summary>  获得当前骑的饱食值  </summary>
    public int GetCurHunger()
    {
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                return mSEHRide.pSEHPhy.pHun;
            }
            return 0;
        }
        else
        {
            if (mSEHPhy != null)
            {
                return mSEHPhy.pHun;
            }
            return 0;
        }
    }

    #endregion
    // 血瓶进食处理
    public void NotifyPotion()
    {
        // While riding, heals the pet by its full total HP. On foot, it plays the reborn effect
        // and asks SEHCharacterManager to bring back a ride instead of healing the player.
        if (IsRidingStatue())
        {
            if (mSEHRide.pSEHPhy != null)
            {
                mSEHRide.pSEHPhy.PlusHp(mSEHRide.pSEHPhy.pTotalHp);
            }
        }
        else
        {
            NotifyBornEft();
            SEHCharacterManager.Instance.RebornRide();
        }

    }
    #endregion
}
