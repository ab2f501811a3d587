/*
 * Declares a unit animation type that adds nothing to AniBase.
 */
using UnityEngine;

public class AniUnit : AniBase {

}
