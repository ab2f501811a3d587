/*
 * Turns the cloud on each update to face away from a point HeightOffset above the world origin;
 * LookAt uses direction only, so strength matters only through its sign.
 */
using UnityEngine;

/// <summary>
/// 云朵朝向逻辑
/// </summary>
public class AniCloud : AniBase
{
	public float HeightOffset;
    public float strength = 1;
	
	public override void Init() 
	{ 
		 base.Init();
	}

	public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) 
	{
         base.UpdateBehaviour(deltaTime, pos, state,section);
		Vector3 oldPos = Vector3.zero;//oldPos为云朵聚合时的坐标
		Vector3 TargetPos = new Vector3 (oldPos.x, oldPos.y+HeightOffset, oldPos.z);
		
		Vector3 direction = (transform.position - TargetPos)*strength;
		transform.LookAt (transform.position+direction);
	}
}
