/// <summary>
/// Starting values of a new profile (RCPlayerData.Init/InitHadPorpList).
/// </summary>
public static class GlobalInitValue
{
    /// <summary>Free revives.</summary>
    public static readonly int pReborn = 1;
    /// <summary>Coins (20004).</summary>
    public static readonly int pCoin = 1000;
    /// <summary>Diamonds (20005).</summary>
    public static readonly int pDian = 100;
    /// <summary>Coins and diamonds each when SystemCaller.BTOffice() is 1.</summary>
    public static readonly int pBTMoney = 999999;
}
