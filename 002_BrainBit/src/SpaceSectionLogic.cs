/*
 * Lazily created singleton that starts a sky section. Init switches SectionData to the sky section
 * for the given level and base data, then builds a new SectionLogic at a fixed start offset and
 * spawns its first content by UseMode. SectionStateFlag stays false until that setup finishes.
 */
using UnityEngine;
using Plant2;

public class SpaceSectionLogic : SceneSectionLogic
{
    private static SpaceSectionLogic mInstance = null;
    public static SpaceSectionLogic Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new SpaceSectionLogic();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Start of the road chain; its height comes from TheGlobalVariable.SpaceHeight.
    /// </summary>
    static Vector3 StartOffsetPositon = new Vector3(0, (float)TheGlobalVariable.SpaceHeight, -10);

    public override void Init(int level = 91, int baseData = 0)
    {
        SectionStateFlag = false;
		SectionData.Instance.ChangeToSkySection(level, baseData);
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
    }




    #endregion
}
