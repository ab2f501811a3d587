/*
 * A trigger collider that finds the AiSimplenessLogic three parents up. When a layer-12 object
 * enters, it switches that logic to its Die behaviour. ChangeBossDie(true) also adds three props
 * at the logic's position, raised 0.5 on y.
 */
using UnityEngine;

public class AiSimplenessCollider : MonoBehaviour {

	private AiSimplenessLogic mAiSimplenessLogic = null;

	void Start()
	{
		if (this.mAiSimplenessLogic == null) {
			this.mAiSimplenessLogic = transform.parent.parent.parent.GetComponent<AiSimplenessLogic> ();
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.transform.gameObject.layer == 12 && this.mAiSimplenessLogic != null) {
			ChangeBossDie(false);
		}
	}
		
	public void ChangeBossDie(bool _createCoin = false)
	{
		if (this.mAiSimplenessLogic != null) {
			mAiSimplenessLogic.SetMonsterBehaviour (MonsterBehaviour.Die);
		}
		if (_createCoin) 
		{
			for (int i = 0; i < 3; i++) 
			{
				// The loop calls AddProp three times with the same id, prefab path and position.
				SceneSectionManager.Instance.AddProp ("41002", "Prefabs/GameScene/Prop/ttm_prop_ybgAuto",  this.mAiSimplenessLogic.transform.position + new Vector3 (0, 0.5f, 0));
			}

		}
	}
}
