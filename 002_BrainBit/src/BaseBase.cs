/*
 * Holds per-object settings shared by items: a step-update switch, a data string and a start
 * distance.
 */
using UnityEngine;

public class BaseBase : MonoBehaviour 
{
    public bool UseStepTime;
    public string BaseData = "0";
    public float PropStartDis = 60f;
}
