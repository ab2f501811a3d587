using System.Collections.Generic;
using UnityEngine;

public static class ItemSpawnerHelper
{
    public enum AlignMode
    {
        HalfCircle,
    }

    /// <summary>
    /// Landing points of count thrown items: spread evenly over the half circle of radius distance
    /// in front of center (the +z side), at center's height.
    /// </summary>
    public static List<Vector3> GenerateGoldPositions(AlignMode mode, Vector3 center, int count, float distance, float height, float angle, float gravity, Vector3 velocity, int index)
    {
        List<Vector3> positions = new List<Vector3>();
        for (int i = 0; i < count; i++)
        {
            float rad = Mathf.PI * (i + 0.5f) / count;
            positions.Add(center + new Vector3(Mathf.Cos(rad), 0f, Mathf.Sin(rad)) * distance);
        }
        return positions;
    }
}
