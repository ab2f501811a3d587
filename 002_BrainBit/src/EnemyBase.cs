/*
 * Enemy item that initialises the BaseColliders under its collider node with its type and a
 * typeData of zero. It then forwards each step to the animation component.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBase : ItemBase
{
    public override void Init()
    {
        base.Init();

        List<Transform> listTF = new List<Transform>();
        AddTransform(ref listTF, ColliderNode);

        this.InitBaseCollider(listTF, this.type);
    }
    

    protected override void UpdateState(float deltaTime,Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime,pos, state, section);

        aniBase.UpdateBehaviour(deltaTime,pos, state, section);
    }

 
}
