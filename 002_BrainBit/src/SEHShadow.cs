/*
 * Keeps this object under its target, by default the player. A downward ray from one unit above
 * the target picks the ground height on the listed layers, and Offset is added to the result.
 */
using UnityEngine;

public class SEHShadow : MonoBehaviour {
    public Vector3 Offset = new Vector3(0, 0, 0);
    public GameObject target;
    Transform myTrans;

    Vector3 initPos;
    void Awake()
    {
        myTrans = transform;
    }
    // Use this for initialization
    void Start () {

	}
	// Update is called once per frame
	void Update () {
        if (target == null)
        {
            // The player is fetched from the character manager, so it must already exist by this
            // frame.
            target = SEHCharacterManager.Instance.pPlayer.gameObject;
        }

        Vector3 targetPos = target.transform.position;

        RaycastHit rh;
        // The ray starts along the target's up axis and points the opposite way, with unlimited
        // length, against a mask of three layers.
        if (Physics.Raycast(target.transform.position + target.transform.up, target.transform.up * -1, out rh, System.Single.MaxValue
            , 1 << (int)LAYER.MAPMODEL
            | 1 << 18
            | 1 << 22))
        {
            targetPos.y = rh.point.y;
        }
        else
        {
            // When nothing is hit, the shadow is moved far below the scene rather than left at its
            // old height.
            targetPos.y = -1000;
        }

        myTrans.position = targetPos + Offset;
	}
}
