/*
 * Holds a monster's hit points, refilled to the data-table total for mId whenever the component is
 * enabled or NotifyReset is called. Damage and healing both use the absolute value of the amount
 * and clamp to the range 0 to total.
 */
using UnityEngine;

public class SEHMonPhy : MonoBehaviour //身体管理
{
    private int mId;

    private int mHp;
    private int mTotalHp = 1;
    public int pHp
    {
        get { return mHp; }
    }

    public int pTotalHp
    {
        get { return mTotalHp; }
    }

    public void InitInfo(int monId)
    {
        mId = monId;
    }

    private enum EClearInfoData
    {
        All = 0,
        A0_Hp = 1,
    }

    private void OnEnable()
    {
        ClearInfoData(EClearInfoData.All);
    }

    private void ClearInfoData(EClearInfoData type)
    {
        switch (type)
        {
            case EClearInfoData.All:
                ResetHp();
                break;

            case EClearInfoData.A0_Hp:
                ResetHp();
                break;
        }
    }

    private void ResetHp()
    {
        mTotalHp = SingletonNoMono<SEHDataLibLogic>.Instance.GetMonTotalHp(mId);
        mHp = mTotalHp;
    }

    public void NotifyReset()
    {
        ClearInfoData(EClearInfoData.All);
    }

    public void PlusHp(int value = 1)
    {
        mHp += Mathf.Abs(value);
        if (mHp >= mTotalHp)
        {
            mHp = mTotalHp;
        }
    }

    /// <summary>
    /// Returns true once hit points reach zero. For example, 3 hit points hit for -5 drop to 0 and
    /// report a kill, and any later hit also returns true.
    /// </summary>
    public bool IsEnoughReduceHp(int value = 1)
    {
        bool result = false;

        mHp -= Mathf.Abs(value);
        if (mHp <= 0)
        {
            mHp = 0;
            result = true;
        }

        return result;
    }
}
