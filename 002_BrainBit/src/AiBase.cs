/*
 * Drives an item's animation by how far its z lies ahead of a given position. It stands once the
 * gap is under IdleStartDis, and switches for good to running once the gap is under RunStartDis.
 * After it dies it does nothing more. Init clears the running latch and clamps both distances.
 */
using UnityEngine;

public class AiBase : ItemBase {

	bool StartUpdate;

	bool UseUpdate;

	public float IdleStartDis=50;
	public float RunStartDis=40;
	public override void Init()
	{
		base.Init ();

		StartUpdate = false;

		UseUpdate = false;

		InitData ();
	}

	void InitData()
	{
		// Keeps PropStartDis >= IdleStartDis >= RunStartDis. For example, PropStartDis 30 turns
		// the defaults 50/40 into 30/30.
		if (PropStartDis < IdleStartDis) {
			IdleStartDis = PropStartDis;
		}
		if (IdleStartDis < RunStartDis) {
			RunStartDis = IdleStartDis;
		}
	}

	Vector3 Pos;
	int State;



	protected override void UpdateState(float deltaTime,Vector3 pos,int state,int section)
	{
		base.UpdateState (deltaTime,pos, state,section);

		if(aniBase.GetBehaviour(MonsterBehaviour.Die))
		{
			return;
		}

		// Once set, UseUpdate is never cleared here, so the item keeps running even if the gap
		// grows again.
		if (UseUpdate) 
		{
			
			aniBase.SwitchBehaviour (MonsterBehaviour.Run);
			aniBase.UpdateBehaviour (pos, state);

		} else 
		{
			

			if (transform.position.z - pos.z < RunStartDis) {
				UseUpdate = true;

				aniBase.SwitchBehaviour (MonsterBehaviour.Run);
				aniBase.UpdateBehaviour (pos, state);

			} else if (transform.position.z - pos.z < IdleStartDis) {
				
				aniBase.SwitchBehaviour (MonsterBehaviour.Stand);
				aniBase.UpdateBehaviour(pos, state);
			}
		}
	}
}
