/*
 * Moves the object in a straight line to a target point over 0.7 seconds, starting from wherever
 * it stands when MoveAssignBehavior is called.
 */
using UnityEngine;

public class AniCoinMove : MonoBehaviour
{
	private Vector3 m_MoveAssignPoint;
	private Vector3 m_startPos;
	private float m_fMoveAssignCurTime;
	private float m_fSpeed;
	private bool m_bIsMove;

	// Use this for initialization
	void Start()
	{
		m_bIsMove = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (m_bIsMove)
		{
			m_fMoveAssignCurTime += Time.deltaTime;
			// Lerp clamps its factor, so after 0.35 s the object is halfway. From 0.7 s on it sits
			// exactly on the target, which ends the move.
			transform.position = Vector3.Lerp(m_startPos, m_MoveAssignPoint, m_fMoveAssignCurTime / 0.7f);
			if (Vector3.Distance(transform.position, m_MoveAssignPoint) == 0f)
			{
				m_bIsMove = false;
			}
		}
	}

	public void MoveAssignBehavior(Vector3 _assignPoint)
	{
		m_fMoveAssignCurTime = 0f;
		m_MoveAssignPoint = _assignPoint;
		m_startPos = transform.position;
		m_bIsMove = true;
	}
}
