/*
 * Throws this prop in an arc toward a point at x 4.8, y 0 and five units before its start on z.
 * Flight time comes from the straight distance at speed 5. Motion stops once the prop is within
 * 0.2 of the target.
 */
using UnityEngine;

public class AiSimplenessCreateBase : PropBase {

	public float time;

	private float speed = 5f;

	public float g = -10;

	private float m_fPosX = 4.8f;

	private float m_fPosX2 = 3.3f;

	private Vector3 firstSpeed;

	private Vector3 m_targetPos;

	private Vector3 Gravity;

	private float dTime;

	public override void Init ()
	{
		base.Init ();
	}

	void Start ()
	{
		Vector3 pos = transform.position;

		m_targetPos = new Vector3 (m_fPosX, 0, pos.z - 5);

		this.time = Vector3.Distance (m_targetPos, this.transform.position) / speed;

		// The x and z parts cover their gaps in time. The y part adds -0.5*g*time so that gravity
		// brings the prop back to target height at t = time. For example, a start at (0,0,10)
		// gives a distance of about 6.93, a time of about 1.39 and a y speed of about 6.9.
		firstSpeed = new Vector3 ((m_targetPos.x - this.transform.position.x) / time, (m_targetPos.y - this.transform.position.y) / time - 0.5f * g * time, (m_targetPos.z - this.transform.position.z) / time );

		Gravity = Vector3.zero;

		dTime = 0;
	}


	void FixedUpdate ()
	{
		if (Vector3.Distance (m_targetPos, this.transform.position) >= 0.2f) {
			// dTime accumulates elapsed time, so the gravity velocity grows linearly and the drop
			// approximates g*t*t/2.
			Gravity.y = g * (dTime += Time.deltaTime);
			this.transform.Translate (firstSpeed * Time.deltaTime);
			this.transform.Translate (Gravity * Time.deltaTime);
		}
	}
}
