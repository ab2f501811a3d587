/*
 * Generic prop that resets its animation from BaseData and initialises the BaseColliders under up
 * to seven optional named collider nodes. It then forwards each step to the animation component.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropBase : ItemBase
{
    public int typeData;
    public override void Init()
    {
        base.Init();
        aniBase.ResetBaseData(int.Parse(BaseData));

        List<Transform> listTF = new List<Transform>();
        // Nodes missing from the model are skipped, so a prop may carry any subset of them.
        AddTransform(ref listTF, ColliderNode);
        AddTransform(ref listTF, Collider2Node);
        AddTransform(ref listTF, Collider3Node);
        AddTransform(ref listTF, ColliderSectionNode);
        AddTransform(ref listTF, ColliderRoleNode);
        AddTransform(ref listTF, ColliderEffectNode);
        AddTransform(ref listTF, ColliderRStateNode);

        this.InitBaseCollider(listTF, this.type, typeData);
    }

    protected override void UpdateState(float deltaTime,Vector3 pos, int state, int section)
    {
        base.UpdateState(deltaTime,pos, state, section);

        aniBase.UpdateBehaviour(deltaTime,pos, state, section);
    }
}
