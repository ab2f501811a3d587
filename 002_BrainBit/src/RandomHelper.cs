using System.Collections.Generic;

/// <summary>
/// Random picks on UnityEngine.Random. Integer ranges exclude max; float ranges include both ends.
/// </summary>
public static class RandomHelper
{
    public static int GetRandom(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    public static float GetRandom(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// A value in [0, max).
    /// </summary>
    public static int GetRandom(int max)
    {
        return UnityEngine.Random.Range(0, max);
    }

    /// <summary>
    /// One of options other than exclude.
    /// </summary>
    public static string GetRandom(List<string> options, string exclude)
    {
        return GetRandom(options, exclude, exclude);
    }

    /// <summary>
    /// One of options other than exclude1 and exclude2.
    /// </summary>
    public static string GetRandom(List<string> options, string exclude1, string exclude2)
    {
        List<string> left = options.FindAll(o => o != exclude1 && o != exclude2);
        return left[GetRandom(left.Count)];
    }

    /// <summary>
    /// count different options in random order; count == options.Count shuffles them all.
    /// </summary>
    public static List<string> GetRandomList(List<string> options, int count)
    {
        List<string> left = new List<string>(options);
        List<string> picked = new List<string>();
        for (int i = 0; i < count; i++)
        {
            int index = GetRandom(left.Count);
            picked.Add(left[index]);
            left.RemoveAt(index);
        }
        return picked;
    }

    /// <summary>
    /// An index in [0, max) whose bit is not set in usedMask.
    /// </summary>
    public static int GetRandomBinary(int usedMask, int max)
    {
        List<int> free = new List<int>();
        for (int i = 0; i < max; i++)
        {
            if ((usedMask & (1 << i)) == 0)
            {
                free.Add(i);
            }
        }
        return free[GetRandom(free.Count)];
    }
}
