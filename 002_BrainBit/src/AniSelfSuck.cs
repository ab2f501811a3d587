/*
 * Pickup that, while beSuck is set and bit 1 of state is on, is pulled toward pos when it is close
 * enough ahead. It can be collected once near on z. With UseDoubleSize, it grows toward 1.5 times
 * its size while bit 3 is on.
 */
using UnityEngine;

public class AniSelfSuck: AniBase {
    public bool beSuck;
    public int SuckLengthDistance = 5;
    public int SuckToPosDistance = 5;
    public int SuckStrength = 10;
    public Vector3 SuckXYZ = Vector3.zero;
    private Vector3 SuckAddV3;

    
    public bool UseDoubleSize = false;
    private float curScale = 0f;     //大小比例
    private float MaxScale = 1.5f;   //放大倍数
    private float MaxScaleTime = 15; //缩放时间

    public bool UseMinSuck = false;
    public float MinSuckDic = 1;
    
    public override void Init() {
        base.Init();
        SuckAddV3 = new Vector3(SuckXYZ.x, SuckXYZ.y, SuckXYZ.z);
        transform.localScale = Vector3.one;
        curScale = 1.0f;
    }

    public override void UpdateBehaviour(float deltaTime, Vector3 pos, int state, int section) {
        base.UpdateBehaviour(deltaTime, pos, state, section);

        // For example, state 10 (binary 1010) has bits 1 and 3 set, which enables both the pull
        // and the growth.
        if (beSuck && ((state >> 1 & 1) == 1)) {
            // zCha is positive when the item is ahead of pos on z. An item at z 104 with pos at z
            // 100 gives 4, which is inside the default SuckLengthDistance of 5.
            float zCha = transform.position.z - pos.z;
            if (zCha < SuckLengthDistance && zCha > 0 && Vector3.Distance(transform.position, pos) < SuckToPosDistance) {
                if (UseSpeedCoefficient) {
                    // Each call moves a fraction Time.deltaTime*SuckStrength of the remaining
                    // distance, clamped to 1, and then adds SuckAddV3 as a fixed extra offset.
                    transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * SuckStrength) + SuckAddV3;
                }
                else {
                    transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * SuckStrength) + SuckAddV3;
                }

            }
            // Collection tests |zCha| independently of the pull window, and only runs inside the
            // beSuck and bit-1 check.
            if (UseMinSuck && MinSuckDic > Mathf.Abs(zCha)) {
                SceneSectionManager.Instance.GetCoin();
                SceneSectionManager.Instance.PropRecycle(gameObject);
            }
        }

        if (UseDoubleSize) {
            if ((state >> 3 & 1) == 1) {
                // When bit 3 clears, the scale snaps back to 1 but curScale keeps its value, so
                // the next growth resumes from where it stopped.
                curScale = Mathf.Lerp(curScale, MaxScale, Time.deltaTime * MaxScaleTime);
                transform.localScale = Vector3.one * curScale;
            }
            else {
                transform.localScale = Vector3.one;
            }
        }
    }
}
