/*
 * Shared start rotation, 70 degrees about X, read by each new PlayerProjector.
 */
using UnityEngine;

public class PlayerProjectorGlobalData
{
    public static Vector3 RotV3 = new Vector3(70, 0, 0);

}
