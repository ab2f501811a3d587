/*
 * Holder pairing a Vector3 position with a mode-state string.
 */
using UnityEngine;

public class PositionData : AbstractStruct
{
    public PositionData()
    {

    }

    public Vector3 Position { get; set; }

    public string modeState { get; set; }
}
