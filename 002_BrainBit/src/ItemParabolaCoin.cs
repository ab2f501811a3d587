/*
 * Once after each enable, scatters a fixed number of coin props on a half-circle arc around this
 * object, adding one prop per frame through the scene section manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ItemParabolaCoin : MonoBehaviour
{
    //总个数
    private int mSpawnCount = 6;

    //扇形范围 半径距离
    private float mfDistance = 10;
    //重力
    private float mfGravity = 28;

    private bool m_bIsInit = false;

    private List<Vector3> mSpawnItemPosList = new List<Vector3>();

    // Use this for initialization
    void OnEnable()
    {
        // The work waits for the next Update, so a position assigned right after enabling is
        // already in place when the offsets are applied.
        m_bIsInit = true;

    }

    private void Init()
    {
        //给个默认值
        float fAngle1 = 50.0f;
        //一层层检查 正式模式不应该跑进去
        if (fAngle1 <= 0.0f)
        {
            fAngle1 = 20.0f;
        }
        // The default of 50 is clamped to 33, so the generator receives 33 - 3 = 30.
        if (fAngle1 >= 33)
        {
            fAngle1 = 33;
        }

        mSpawnItemPosList = ItemSpawnerHelper.GenerateGoldPositions(ItemSpawnerHelper.AlignMode.HalfCircle, Vector3.zero, mSpawnCount, 20.0f, 1.0f, fAngle1 - 3, mfGravity, new Vector3(0, 0, 0), 0);
        for (int i = 0; i < mSpawnItemPosList.Count; i++)
        {
            // The generator works around Vector3.zero, so each point is shifted here into world
            // space around this object.
            mSpawnItemPosList[i] = mSpawnItemPosList[i] + this.transform.position;
        }

        StartCoroutine(SpawnAction());
    }
    // Update is called once per frame
    void Update()
    {
        if (m_bIsInit)
        {
            Init();
            m_bIsInit = false;
        }
    }


    IEnumerator SpawnAction()
    {
        for (int i = 0; i < mSpawnItemPosList.Count; i++)
        {
            SceneSectionManager.Instance.AddProp("40039", "Prefabs/GameScene/Prop/ttm_prop_ybg", mSpawnItemPosList[i]);
            // Waiting for the end of the frame spreads the six props over six frames.
            yield return new WaitForEndOfFrame();
        }
    }
}
