/*
 * Lazily created singleton holding no state beyond its own instance.
 */
using UnityEngine;
using Plant2;

public class UnitData
{
    private static UnitData mInstance;

    public static UnitData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UnitData();
            }
            return mInstance;
        }
    }
}
