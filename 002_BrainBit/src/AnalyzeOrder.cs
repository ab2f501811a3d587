/*
 * Parses order strings. StrToV3 turns '|'-separated points of '*'-separated x, y, z values into
 * world positions; StrToAction turns '|'-separated integers into a list.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class AnalyzeOrder {
    //字符串转位置数组
    public static List<Vector3> StrToV3(string str, Transform tf) {
        List<Vector3> to = new List<Vector3>();
        Quaternion quat = Quaternion.Euler(tf.eulerAngles);
        string[] pArray = str.Split('|');
        for (int i = 0; i < pArray.Length; i++) {
            string[] p = pArray[i].Split('*');
            // Each point is rotated by the transform's rotation, then offset by its position. For
            // example, "1*0*0" under a 90° yaw at the origin gives about (0, 0, -1).
            to.Add((quat * new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture))) + tf.position);
        }
        return to;
    }

    //动作类型
    public static List<int> StrToAction(string str) {
        List<int> to = new List<int>();
        // A null string yields an empty list.
        if (null != str) {
            string[] pArray = str.Split('|');
            for (int i = 0; i < pArray.Length; i++) {
                // An empty entry, such as one left by a trailing '|', makes int.Parse throw.
                to.Add(int.Parse(pArray[i]));
            }
        }
        return to;
    }

}
