/*
 * Declares an empty plain C# class that has no Unity base type.
 */
using UnityEngine;

public class ScriptBase {
}
