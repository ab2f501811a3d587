/*
 * Every Update turns this object toward a point 90 world units straight below the camera.
 */
using UnityEngine;

public class LookAtCameraYRotationOnly : MonoBehaviour {

    public Camera cameraToLookAt;

    void Update()
    {
        Vector3 v = cameraToLookAt.transform.position - transform.position;
        v.x = v.z = 0.0f;
        v.y = 90;
        transform.LookAt(cameraToLookAt.transform.position - v);
    }
}
