/*
 * Lazily created singleton that starts a subway section. It switches SectionData to the subway
 * section, builds a SectionLogic at a fixed start offset and spawns its first content by UseMode.
 * It also instantiates the SkyBoxSubPlane prefab, publishes its SkyBoxSubLogic and initialises it.
 * ClearSectionLogic cleans that sky box after the base cleanup.
 */
using UnityEngine;
using Plant2;

public class SubwaySectionLogic : SceneSectionLogic
{
    private static SubwaySectionLogic mInstance = null;
    public static SubwaySectionLogic Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SubwaySectionLogic();
            }
            return mInstance;
        }
    }

    static Vector3 StartOffsetPositon = new Vector3(0, (float)TheGlobalVariable.SpaceHeight, -10);

    public override void Init(int level = 92, int baseData = 0)
    {
        SectionStateFlag = false;
        SectionData.Instance.ChangeToSubwaySection(level, baseData);
        SpaceSectionInit();

        SectionStateFlag = true;
    }

    //=============================================
    #region SpaceSection
    public void SpaceSectionInit()
    {
        sLogic = new SectionLogic();
        sLogic.InitExternalData(StartOffsetPositon);
        sLogic.InitData();
        if (SceneSectionManager.Instance.UseMode == 1)
        {
            sLogic.InitRoadProp_Point();
        }
        else
        {
            sLogic.InitRoadProp();
        }

        // Each call creates a new sky box object and overwrites SkyBoxSubLogic.Instance with it.
        GameObject gTest = Object.Instantiate(Resources.Load("Prefabs/Camera/Main Camera/SkyBoxSubPlane")) as GameObject;
        SkyBoxSubLogic.Instance = gTest.GetComponent<SkyBoxSubLogic>();

        SkyBoxSubLogic.Instance.InitSkyBox();
    }




    #endregion

    #region
    public override void ClearSectionLogic()
    {
        base.ClearSectionLogic();

        // The null check lets clearing run even if no sky box was created.
        if (SkyBoxSubLogic.Instance != null)
        {
            SkyBoxSubLogic.Instance.CleanSkyBox();
        }
    }
    #endregion
}
