/*
 * Bullet item that sets up its animation and colliders without calling ItemBase.Init, and runs
 * per-step updates from Init onward.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletBase : ItemBase 
{
    public int typeData;

    public override void Init()
    {
        BeginMoveFlag = false;

        aniBase = GetComponent<AniBase>();
        aniBase.Init();
        BeginMoveFlag = true;

        List<Transform> listTF = new List<Transform>();
        AddTransform(ref listTF, ColliderNode);

        this.InitBaseCollider(listTF, this.type,typeData);
    }

   
    /// <summary>
    /// This override skips the distance check in ItemBase, and BeginMoveFlag is already set by
    /// Init. As a result, updates run as soon as UseStepTime is on.
    /// </summary>
    public override void UpdateSectionState(float deltaTime,Vector3 pos, int state, int section)
    {

        if (UseStepTime && BeginMoveFlag)
        {
            UpdateState(deltaTime, pos, state, section);
        }
    }

    protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime,pos, state, section);

        aniBase.UpdateBehaviour(deltaTime,pos, state, section);
    }
}
