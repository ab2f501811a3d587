/*
 * UnitLogic keeps one unit's combat state: hit points, shield, attack settings, a captured
 * position, and move and turn speeds. Init copies a Transform's position and then calls the
 * virtual InitData, which derived classes can extend. UpLogicData regenerates hit points and
 * shield by a fixed step per call when their flags are on. ApplyEffect takes damage from the
 * shield first, otherwise from hit points. VectorDirection supplies static tables of XZ-plane
 * direction vectors; in most of them the integer points lie on a diamond around the origin.
 */
using UnityEngine;

public class UnitLogic{
    //hp
    protected float curHp = 10;
    /// <summary>
    /// Upper bound for curHp, applied only by the clamp in UpLogicData. curHp starts at 10, so
    /// regeneration can add at most 10. ApplyEffect has no clamp, so curHp can drop below zero
    /// there.
    /// </summary>
    protected float MaxHp = 20;
    /// <summary>
    /// Defaults to false, so UpLogicData leaves curHp unchanged until this is set to true.
    /// </summary>
    protected bool HpRegenCtl;
    //dead
    protected bool dead;
    //Shield
    protected float curShield;
    /// <summary>
    /// Upper bound for curShield in UpLogicData. curShield starts at 0, so with regeneration on it
    /// needs 20 / 0.01 = 2000 calls to fill.
    /// </summary>
    protected float MaxShield = 20;
    /// <summary>
    /// Defaults to false, so the shield neither regenerates nor becomes positive through shown code
    /// until this is set to true.
    /// </summary>
    protected bool ShieldRegenCtl;
    //Attack
    protected float curAttackTime;
    protected float AttackHp = 1;
    protected float AttackInTime = 0.2F;
    protected float AttackRange = 30;
    /// <summary>
    /// 1 &lt;&lt; 18 is 262144, a mask with only bit 18 set. This is the form Unity layer masks
    /// take when passed to physics queries.
    /// </summary>
    protected int CLayerMark = 1 << 18;//第18个是character
    //clientPos
    protected Vector3 v3pos;
    //other
    protected float moveSpd = 0.1F;//移动速度
    protected float rotateSpd = 10;//旋转速度
    /// <summary>
    /// A fixed amount added per UpLogicData call, independent of elapsed time. Regeneration speed
    /// therefore depends on how often UpLogicData is called, not on deltaTime.
    /// </summary>
    protected float FixTime = 0.01f;

	/// <summary>
	/// Leaves every field at its initializer value. Init must follow to capture a position and
	/// reset dead.
	/// </summary>
	public UnitLogic()
    {
    }

    /// <summary>
    /// Reads _tf.position once, so v3pos and GetAttackCenter do not follow later movement of the
    /// Transform. InitData runs after the position is stored, so overrides can already rely on
    /// v3pos.
    /// </summary>
    public void Init( Transform _tf)
    {
        this.v3pos = _tf.position;
        InitData();
    }

    /// <summary>
    /// The base version only clears dead. An override that skips base.InitData() leaves dead at
    /// whatever value it had before.
    /// </summary>
    protected virtual void InitData()
    {
        dead = false;
    }

    /// <summary>
    /// Empty in the base class; all four arguments are ignored unless a derived class overrides
    /// this.
    /// </summary>
    public virtual void LogicUpdate(float deltaTime, Vector3 pos, int state, int section)
    {
        
    }

    /// <summary>
    /// Each active pool gains FixTime and is then clamped to [0, max]. For example, curHp 19.995
    /// becomes 20.005 and is clamped to 20.
    /// </summary>
    public void UpLogicData()
    {
        if (HpRegenCtl)
        {
            curHp += FixTime;
            curHp = Mathf.Clamp(curHp, 0, MaxHp);
        }

        if(ShieldRegenCtl)
        {
            curShield +=  FixTime;
            curShield = Mathf.Clamp(curShield, 0, MaxShield);
        }

    }

    /// <summary>
    /// Returns curHp unclamped, so after ApplyEffect it may be negative. Nothing here sets dead
    /// when it reaches zero.
    /// </summary>
    public float GetHP()
    {
        return curHp;
    }

    public float GetShield()
    {
        return curShield;
    }

    public float GetAttackRange()
    {
        return AttackRange;
    }

    /// <summary>
    /// Returns the position captured by Init, not a live one.
    /// </summary>
    public Vector3 GetAttackCenter()
    {
        return v3pos;
    }

    /// <summary>
    /// Damage goes to the shield whenever the shield is above zero, and any excess is dropped
    /// rather than carried to hit points. For example, shield 5 and damage 8 leave shield 0 and
    /// curHp untouched. With shield 0 and damage 8, curHp goes from 10 to 2.
    /// </summary>
    public void ApplyEffect(AttackLogic attLogic)
    {
        //Shield
        if (curShield>0)
        {
            float result = curShield - attLogic.damageHp;
            curShield = result <= 0 ? 0 : result;
        }else
        {
            curHp -= attLogic.damageHp;
        }
    }

    /// <summary>
    /// Only UnitState.Dead is handled; every other state is ignored. This is the only shown path
    /// besides InitData that changes dead.
    /// </summary>
    public void SetState(UnitState state, bool flag)
    {
        switch (state)
        {
            case UnitState.Dead:
                dead = flag;
                break;
            default:
                break;
        }
    }

    public float GetSpeed()
    {
        return moveSpd;
    }

    public float GetRotate()
    {
        return rotateSpd;
    }
}

/// <summary>
/// Static tables of direction vectors that are not normalized. In V_8D, (1,0,1) has length about
/// 1.414 against 1 for (1,0,0). V_4D lists +X, -X, -Z, +Z in that order. V_8D starts at +X and
/// turns toward +Z.
/// </summary>
public static class VectorDirection
{
    public static Vector3[] V_4D = new Vector3[4]
    {
        new Vector3(1, 0, 0),
        new Vector3(-1, 0, 0),
        new Vector3(0, 0, -1),
        new Vector3(0, 0, 1),
    };

    public static Vector3[] V_8D = new Vector3[8]
    {
        new Vector3(1,0,0),
        new Vector3(1,0,1),
        new Vector3(0,0,1),
        new Vector3(-1,0,1),
        new Vector3(-1,0,0),
        new Vector3(-1,0,-1),
        new Vector3(0,0,-1),
        new Vector3(1,0,-1),
    };

    /// <summary>
    /// The table has twelve integer points with |x| + |z| = 3, listed from +X toward +Z, which
    /// gives 4 × 3 = 12 entries. Angles between neighbours are uneven: (3,0,0) to (2,0,1) is about
    /// 26.6 degrees, while (2,0,1) to (1,0,2) is about 36.9 degrees.
    /// </summary>
    public static Vector3[] V_12D = new Vector3[12]
    {
        new Vector3(3,0,0),
        new Vector3(2,0,1),
        new Vector3(1,0,2),
        new Vector3(0,0,3),
        new Vector3(-1,0,2),
        new Vector3(-2,0,1),
        new Vector3(-3,0,0),
        new Vector3(-2,0,-1),
        new Vector3(-1,0,-2),
        new Vector3(0,0,-3),
        new Vector3(1,0,-2),
        new Vector3(2,0,-1)
    };

    /// <summary>
    /// Same diamond pattern with |x| + |z| = 4, giving 4 × 4 = 16 entries starting at +X.
    /// </summary>
    public static Vector3[] V_16D = new Vector3[16]
    {
        new Vector3(4,0,0),
        new Vector3(3,0,1),
        new Vector3(2,0,2),
        new Vector3(1,0,3),
        new Vector3(0,0,4),
        new Vector3(-1,0,3),
        new Vector3(-2,0,2),
        new Vector3(-3,0,1),
        new Vector3(-4,0,0),
        new Vector3(-3,0,-1),
        new Vector3(-2,0,-2),
        new Vector3(-1,0,-3),
        new Vector3(0,0,-4),
        new Vector3(1,0,-3),
        new Vector3(2,0,-2),
        new Vector3(3,0,-1)
    };

    /// <summary>
    /// Same diamond pattern with |x| + |z| = 5, giving 20 entries.
    /// </summary>
    public static Vector3[] V_20D = new Vector3[20]
    {
        new Vector3(5,0,0),
        new Vector3(4,0,1),
        new Vector3(3,0,2),
        new Vector3(2,0,3),
        new Vector3(1,0,4),
        new Vector3(0,0,5),
        new Vector3(-1,0,4),
        new Vector3(-2,0,3),
        new Vector3(-3,0,2),
        new Vector3(-4,0,1),
        new Vector3(-5,0,0),
        new Vector3(-4,0,-1),
        new Vector3(-3,0,-2),
        new Vector3(-2,0,-3),
        new Vector3(-1,0,-4),
        new Vector3(0,0,-5),
        new Vector3(1,0,-4),
        new Vector3(2,0,-3),
        new Vector3(3,0,-2),
        new Vector3(4,0,-1)
    };

    /// <summary>
    /// Same diamond pattern with |x| + |z| = 6, giving 24 entries.
    /// </summary>
    public static Vector3[] V_24D = new Vector3[24]
    {
        new Vector3(6,0,0),
        new Vector3(5,0,1),
        new Vector3(4,0,2),
        new Vector3(3,0,3),
        new Vector3(2,0,4),
        new Vector3(1,0,5),
        new Vector3(0,0,6),
        new Vector3(-1,0,5),
        new Vector3(-2,0,4),
        new Vector3(-3,0,3),
        new Vector3(-4,0,2),
        new Vector3(-5,0,1),
        new Vector3(-6,0,0),
        new Vector3(-5,0,-1),
        new Vector3(-4,0,-2),
        new Vector3(-3,0,-3),
        new Vector3(-2,0,-4),
        new Vector3(-1,0,-5),
        new Vector3(0,0,-6),
        new Vector3(1,0,-5),
        new Vector3(2,0,-4),
        new Vector3(3,0,-3),
        new Vector3(4,0,-2),
        new Vector3(5,0,-1)
    };

    /// <summary>
    /// Same diamond pattern with |x| + |z| = 16, giving 4 × 16 = 64 entries. Index 16 is +Z, 32 is
    /// -X and 48 is -Z.
    /// </summary>
    public static Vector3[] V_64D = new Vector3[64]
    {
        new Vector3(16,0,0),
        new Vector3(15,0,1),
        new Vector3(14,0,2),
        new Vector3(13,0,3),
        new Vector3(12,0,4),
        new Vector3(11,0,5),
        new Vector3(10,0,6),
        new Vector3(9,0,7),
        new Vector3(8,0,8),
        new Vector3(7,0,9),
        new Vector3(6,0,10),
        new Vector3(5,0,11),
        new Vector3(4,0,12),
        new Vector3(3,0,13),
        new Vector3(2,0,14),
        new Vector3(1,0,15),
        new Vector3(0,0,16),
        new Vector3(-1,0,15),
        new Vector3(-2,0,14),
        new Vector3(-3,0,13),
        new Vector3(-4,0,12),
        new Vector3(-5,0,11),
        new Vector3(-6,0,10),
        new Vector3(-7,0,9),
        new Vector3(-8,0,8),
        new Vector3(-9,0,7),
        new Vector3(-10,0,6),
        new Vector3(-11,0,5),
        new Vector3(-12,0,4),
        new Vector3(-13,0,3),
        new Vector3(-14,0,2),
        new Vector3(-15,0,1),
        new Vector3(-16,0,0),
        new Vector3(-15,0,-1),
        new Vector3(-14,0,-2),
        new Vector3(-13,0,-3),
        new Vector3(-12,0,-4),
        new Vector3(-11,0,-5),
        new Vector3(-10,0,-6),
        new Vector3(-9,0,-7),
        new Vector3(-8,0,-8),
        new Vector3(-7,0,-9),
        new Vector3(-6,0,-10),
        new Vector3(-5,0,-11),
        new Vector3(-4,0,-12),
        new Vector3(-3,0,-13),
        new Vector3(-2,0,-14),
        new Vector3(-1,0,-15),
        new Vector3(0,0,-16),
        new Vector3(1,0,-15),
        new Vector3(2,0,-14),
        new Vector3(3,0,-13),
        new Vector3(4,0,-12),
        new Vector3(5,0,-11),
        new Vector3(6,0,-10),
        new Vector3(7,0,-9),
        new Vector3(8,0,-8),
        new Vector3(9,0,-7),
        new Vector3(10,0,-6),
        new Vector3(11,0,-5),
        new Vector3(12,0,-4),
        new Vector3(13,0,-3),
        new Vector3(14,0,-2),
        new Vector3(15,0,-1)
    };

    /// <summary>
    /// Holds the same 64 vectors in the same order as V_64D, but as a separate array, so writing to
    /// one table does not change the other.
    /// </summary>
    public static Vector3[] V_64D_Run = new Vector3[64]
    {
        new Vector3(16,0,0),
        new Vector3(15,0,1),
        new Vector3(14,0,2),
        new Vector3(13,0,3),
        new Vector3(12,0,4),
        new Vector3(11,0,5),
        new Vector3(10,0,6),
        new Vector3(9,0,7),
        new Vector3(8,0,8),
        new Vector3(7,0,9),
        new Vector3(6,0,10),
        new Vector3(5,0,11),
        new Vector3(4,0,12),
        new Vector3(3,0,13),
        new Vector3(2,0,14),
        new Vector3(1,0,15),
        new Vector3(0,0,16),
        new Vector3(-1,0,15),
        new Vector3(-2,0,14),
        new Vector3(-3,0,13),
        new Vector3(-4,0,12),
        new Vector3(-5,0,11),
        new Vector3(-6,0,10),
        new Vector3(-7,0,9),
        new Vector3(-8,0,8),
        new Vector3(-9,0,7),
        new Vector3(-10,0,6),
        new Vector3(-11,0,5),
        new Vector3(-12,0,4),
        new Vector3(-13,0,3),
        new Vector3(-14,0,2),
        new Vector3(-15,0,1),
        new Vector3(-16,0,0),
        new Vector3(-15,0,-1),
        new Vector3(-14,0,-2),
        new Vector3(-13,0,-3),
        new Vector3(-12,0,-4),
        new Vector3(-11,0,-5),
        new Vector3(-10,0,-6),
        new Vector3(-9,0,-7),
        new Vector3(-8,0,-8),
        new Vector3(-7,0,-9),
        new Vector3(-6,0,-10),
        new Vector3(-5,0,-11),
        new Vector3(-4,0,-12),
        new Vector3(-3,0,-13),
        new Vector3(-2,0,-14),
        new Vector3(-1,0,-15),
        new Vector3(0,0,-16),
        new Vector3(1,0,-15),
        new Vector3(2,0,-14),
        new Vector3(3,0,-13),
        new Vector3(4,0,-12),
        new Vector3(5,0,-11),
        new Vector3(6,0,-10),
        new Vector3(7,0,-9),
        new Vector3(8,0,-8),
        new Vector3(9,0,-7),
        new Vector3(10,0,-6),
        new Vector3(11,0,-5),
        new Vector3(12,0,-4),
        new Vector3(13,0,-3),
        new Vector3(14,0,-2),
        new Vector3(15,0,-1)
    };

    //使用10个方向(跑步10方向)
    public static Vector3[] V_10D_Run = new Vector3[10]
    {
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
        new Vector3(0,1,0),
    };    
}
