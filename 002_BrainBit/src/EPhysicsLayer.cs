/// <summary>
/// Unity layers of the trigger colliders, matching the raw layers in the code: 13 ground (raycast
/// masks), 14 a monster's "Recevier" (SEHPropBase), 18 obstacles (RideFrontTrigger). The role is
/// on 12 and the UI on 5.
/// </summary>
public enum EPhysicsLayer
{
    GROUND_TRIGGER = 13,
    SEH_HIT_TRIGGER = 14,
    MON_ITEM_TRIGGER = 15,
    MON_OBSTACLE_TRIGGER = 18,
}
