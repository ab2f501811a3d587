/*
 * Whenever this trigger enters or stays in contact with a map-model collider, the follow camera is
 * asked to pull up.
 */
using UnityEngine;

public class CameraAvoid : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        CommonThroughLogic(other);
    }

    void OnTriggerStay(Collider other)
    {
        CommonThroughLogic(other);
    }

    void CommonThroughLogic(Collider other)
    {
        if (other.gameObject.layer == (int)LAYER.MAPMODEL)
        {
            SEHCameraLogic.Instance.pFollow.SetPullUp();
        }
    }
}
