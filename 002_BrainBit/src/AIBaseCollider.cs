/*
 * Declares a collider type that adds nothing to the behaviour it inherits from BaseCollider.
 */
using UnityEngine;

public class AIBaseCollider : BaseCollider {
}
