/*
 * Shows a second sky. InitSkyBox destroys any earlier child, activates this object, moves it to
 * TheGlobalVariable.SpaceHeight on Y and creates pSkyMapData slot 4 as its child. CleanSkyBox only
 * deactivates the object, so the child remains until the next InitSkyBox.
 */
using UnityEngine;

public class SkyBoxSubLogic : MonoBehaviour
{
    private static SkyBoxSubLogic mInstance = null;

    private GameObject curSkyObj;

    public static SkyBoxSubLogic Instance
    {
        get { return mInstance; }
        set { mInstance = value; }
    }

    public void InitSkyBox()
    {
        SkyClean();

        this.gameObject.SetActive(true);
        transform.position = new Vector3(0f, (float)TheGlobalVariable.SpaceHeight, 0f);

        curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[4]) as GameObject;
        curSkyObj.transform.parent = transform;
        curSkyObj.transform.localPosition = Vector3.zero;
    }

    void LateUpdate()
    {
        switch (SceneSectionManager.Instance.pSectionState)
        {
            case SectionState.Award:
                break;
        }
    }

    public void CleanSkyBox()
    {
        this.gameObject.SetActive(false);
    }


    //天空盒清除
    private void SkyClean()
    {
        if (curSkyObj != null)
        {
            Destroy(curSkyObj);
        }
    }
}
