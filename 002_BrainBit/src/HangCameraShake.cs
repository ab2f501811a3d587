/*
 * Only stores two CameraShake references; it runs no logic itself.
 */
using UnityEngine;

public class HangCameraShake : MonoBehaviour
{
    public CameraShake pCameraShakeY;
    public CameraShake pCameraShakeX;
}
