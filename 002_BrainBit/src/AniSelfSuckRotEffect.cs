/*
 * Pickup built on AniSelfSuck that spins its Collider child and shows an effect on start. With
 * UseSpeed it also moves itself along targetQuaternion's forward at Speed units per second, adding
 * up the distance covered in CalOffset.
 */
using UnityEngine;

public class AniSelfSuckRotEffect : AniSelfSuck {
    public float SelfRotation = 10;
    public float Speed = 20;

    private Transform colliderTf;
    private const string colliderPath = "Collider";

    public bool UseSpeed = false;
    public float TheMoveDis = 500;
    private Vector3 CalOffset;

    private bool UnOpposite = false; //不对方向
    public override void Init() {
        base.Init();
        effectTf = transform.GetChild(0).Find(EffectPath);
        effectTf.gameObject.SetActive(false);
        colliderTf = transform.GetChild(0).Find(colliderPath);
        CalOffset = Vector3.zero;
        // Only objects placed with a yaw of exactly 0 stop once CalOffset.z passes TheMoveDis.
        // Objects with any other yaw keep moving.
        if (transform.localEulerAngles.y == 0) {
            UnOpposite = true;
        }
    }

    /// <summary>
    /// Replaces Speed with the given integer and does not call the base method.
    /// </summary>
    public override void ResetBaseData(int speed = 0) {
        Speed = speed;
    }

    public override void StartAni() {
        base.StartAni();
        effectTf.gameObject.SetActive(true);
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) {
        base.UpdateBehaviour(deltaTime, pos, state, section);
        colliderTf.Rotate(new Vector3(0, SelfRotation, 0));

        if (UseSpeed) {
            if (UnOpposite && CalOffset.z > TheMoveDis) {
                return;
            }

            // Bit 8 of state pauses the movement, for example with state 256.
            if (((state >> 8) & 1) == 1) {
                return;
            }

            if (UseSpeedCoefficient) {
                targetOffV3 = targetQuaternion * Vector3.forward * Speed;
            }
            else {
                targetOffV3 = targetQuaternion * Vector3.forward * Speed;
            }

            // This gives targetOffV3 times deltaTime while deltaTime is at most 1. For example,
            // Speed 20 over a 0.05 s frame moves 1 unit.
            Vector3 add = Vector3.Lerp(Vector3.zero, targetOffV3, Time.deltaTime);
            CalOffset += add;

            transform.position += add;

            
        }
    }
}
