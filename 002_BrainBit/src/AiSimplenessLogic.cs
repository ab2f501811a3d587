/*
 * Drives a monster prop's model, effects and behaviour state on top of PropBase. Init caches the
 * CharacterController and show effect, captures the model's starting rotation once and restores
 * it, switches to Run, and hides the model and effects until StartAni reveals them.
 * SetMonsterBehaviour records the behaviour and restarts m_fStatusTime on each change. When the
 * behaviour becomes Die it also sets up the death motion. The ray helpers set m_bIsGround from
 * hits on ground layers.
 */
using System;
using JsonFx.Json;
using UnityEngine;

public class AiSimplenessLogic : PropBase
{
	private float m_fGroundAngel;

	private bool m_bIsGround;

	private MonsterBehaviour mBehaviour = MonsterBehaviour.Stand;

	private CharacterController mController;

	private Vector3 mCurVelocity;

	private float m_fStatusTime;

	private float[] m_fTriggerDis = new float[]
	{
		40f,
		52f,
		60f,
		68f,
		76f,
		84f,
		92f
	};

	private float[] m_fMoveSpeed = new float[]
	{
		14f,
		16f,
		18f,
		22f,
		24f,
		24f,
		26f
	};

	private GameObject mModelObj;

	private Animation mModelAnim;

	private bool m_bIsResetModelRot;

	private Vector3 mDieDir;

	private float m_fDieSpeed;

	/// <summary>
	/// The all -1 vector marks that no rotation has been captured yet. Init replaces it with the
	/// model's euler angles only on its first run, so every later Init restores that first
	/// rotation.
	/// </summary>
	private Vector3 m_initAngle = new Vector3(-1f, -1f, -1f);

	private GameObject m_scareEff;

	private int m_iTriggerCount;

	private GameObject m_showEff;

	private GameObject mObjHit;

	private float m_fIdleTime;

	private float m_fIdleRandTime;

	public override void Init()
	{
		base.Init();
		// The controller and show effect are looked up only while mController is unset, so
		// repeated Init calls reuse the first lookups.
		if (this.mController == null)
		{
			this.mController = base.transform.GetComponent<CharacterController>();
			this.m_showEff = base.transform.Find("EScene_01_038").gameObject;
		}
		this.mModelObj = base.transform.GetChild(0).GetChild(0).gameObject;
		if (Vector3.Distance(this.m_initAngle, new Vector3(-1f, -1f, -1f)) == 0f)
		{
			this.m_initAngle = this.mModelObj.transform.eulerAngles;
		}
		this.mModelObj.transform.eulerAngles = this.m_initAngle;
		// mBehaviour starts as Stand, so the first Init really switches to Run. Later calls made
		// while already in Run return early without resetting m_fStatusTime.
		this.SetMonsterBehaviour(MonsterBehaviour.Run);
		this.m_showEff.SetActive(false);
		this.mModelObj.SetActive(false);
		try
		{
			// When this child is absent, Find returns null and .gameObject throws. The catch
			// leaves mObjHit null, and StartAni and SetMonsterBehaviour check for that.
			this.mObjHit = base.transform.Find("EScene_02_033").gameObject;
			this.mObjHit.SetActive(false);
		}
		catch (Exception)
		{
			this.mObjHit = null;
		}
	}

	public override void StartAni()
	{
		this.mModelObj.SetActive(true);
		this.m_showEff.SetActive(true);
		if (this.mObjHit != null)
		{
			if (RCPlayerData.Instance.pCurSelectLevel == 5 || RCPlayerData.Instance.pCurSelectLevel == 99)
			{
				this.mObjHit.SetActive(true);
			}
			else
			{
				this.mObjHit.SetActive(false);
			}
		}
	}

	protected override void UpdateState(float deltaTime, Vector3 pos, int state, int section)
	{
		base.UpdateState(deltaTime, pos, state, section);
	}

	private void FixedUpdate()
	{
		this.Logic();
	}

	private void Logic()
	{
	}

	private void RayCheckGround()
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position + new Vector3(0f, 0.5f, 0f), Vector3.down, 0.2f);
		foreach (RaycastHit raycastHit in hits)
		{
			if (raycastHit.transform.gameObject.layer == (int)EPhysicsLayer.GROUND_TRIGGER || raycastHit.transform.gameObject.layer == (int)EPhysicsLayer.MON_OBSTACLE_TRIGGER)
			{
				this.m_bIsGround = true;
				break;
			}
		}
	}

	private void RayCheckSlope()
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position + new Vector3(0f, 0.5f, 0f), Vector3.down, 1f);
		foreach (RaycastHit raycastHit in hits)
		{
			if (raycastHit.transform.gameObject.layer == (int)EPhysicsLayer.GROUND_TRIGGER)
			{
				// For example, a normal.z of 0.5 gives 45, which counts as ground. Flat or
				// backward-facing normals give 0 or less and do not.
				this.m_fGroundAngel = 90f * raycastHit.normal.z;
				if (this.m_fGroundAngel > 180f || this.m_fGroundAngel < 0f)
				{
					this.m_fGroundAngel = 0f;
				}
				if (this.m_fGroundAngel < 180f && this.m_fGroundAngel > 0f)
				{
					this.m_bIsGround = true;
					break;
				}
			}
		}
	}

	private void IdleAnimLogic()
	{
	}

	public void SetMonsterBehaviour(MonsterBehaviour _behaviour)
	{
		if (this.mBehaviour == _behaviour)
		{
			return;
		}
		this.m_fStatusTime = 0f;
		this.mBehaviour = _behaviour;
		switch (this.mBehaviour)
		{
		case MonsterBehaviour.Die:
			this.m_fDieSpeed = 50f;
			this.m_showEff.SetActive(false);
			this.mDieDir = new Vector3(-UnityEngine.Random.Range(5f, 10f), UnityEngine.Random.Range(25f, -25f), 0f);
			if (this.mObjHit != null)
			{
				this.mObjHit.SetActive(false);
			}
			break;
		}
	}

	private void ActiveScareEff(bool _active)
	{
	}
}
