/*
 * Plain holder pairing an array of path points with a time value.
 */
using UnityEngine;

public class GoPathData
{
    public Vector3[] pathPoints;
    public float time;
}
