/*
 * Builds one sky object at a time as a child of this transform from CfgCollectorManager's
 * pSkyMapData prefabs, and sets RenderSettings fog to match. SkyClean destroys the current sky
 * before each new one is made, so curSkyObj refers to the one live instance. UpSky covers styles 0
 * to 2 with the stored fog distances, while SetSkyMap_Begin takes fog colour and distances per map
 * id from fog_dic. Those distances stay in the fields and are reused by later UpSky and
 * SetSkySpecail calls. CuridSkyMap records the last map so RestoreSkyMapToBegin can rebuild it.
 */
using UnityEngine;

public class SkyBoxLogic : MonoBehaviour
{
    private static SkyBoxLogic mInstance = null;

    private Color curFogColor;
    private GameObject curSkyObj;

    private int curStyle = 0;

    private int CuridSkyMap = 0;

    private int curHeight = 0;

    Color FogColor_0 = new Color(0.45490196f, 0.8627451f, 1f, 1f); //default

    /// <summary>
    /// Fog distances in world units start at 65 and 280, and SetFog overwrites them with each map's
    /// fog_dic row.
    /// </summary>
    private float fogEndDistance = 280;
    private float fogStartDistance = 65;

    Color FogColor_1 = new Color(0.43529412f, 0.85882354f, 1f, 1f);
    Color FogColor_2 = new Color(0.3019608f, 0.07058824f, 0.12941177f, 1f);
    Color FogColor_3 = new Color(0.54509807f, 0.33333334f, 0.05882353f, 1f);
    Color FogColor_7 = new Color(0.75686276f, 0.7764706f, 0.8235294f, 1f);

    /// <summary>
    /// Row i holds the start and end fog distances for map id i. Rows 4 to 6 are zeros, and an id
    /// outside 0 to 7 makes SetFog throw IndexOutOfRangeException.
    /// </summary>
    private int[,] fog_dic = { { 85, 300 }, { 40, 250 }, { 65, 280 }, { 40, 260 }, { 0, 0 }, { 0, 0 }, { 0, 0 } , {20,360} };

    public static SkyBoxLogic Instance
    {
        get { return mInstance; }
        set { mInstance = value; }
    }

    public int GetSkyStyle()
    {
        return curStyle;
    }

    //场景切换设置天空盒变化高度
    public void SetSkyHeight(int height = 0)
    {
        // Adds a fixed 6: height 10 stores 16, which InitSkyBox then uses as this object's Y
        // position.
        curHeight = height + 6;
    }

    //加载天空对象
    public void SkyPrepareInit()
    {
        CfgCollectorManager.Instance.InitSkyMapData();
    }

    public void SetSkyInit()
    {
        curStyle = 0;
        curHeight = 0;
        SkyClean();
    }

    public void SetSkyRestore()
    {
        SkyClean();
        // Rebuilds the sky for the style that UpSky last stored.
        UpSky(curStyle);
    }

    //设置天空盒大型地图
    public void SetSkyMap_Begin(int idSkyMap, bool _fogstate=true)
    {
        SkyClean();
        curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[idSkyMap]) as GameObject;
        curSkyObj.transform.parent = transform;
        curSkyObj.transform.localPosition = Vector3.zero;
        curSkyObj.transform.localEulerAngles = Vector3.zero;
        // Recorded so that RestoreSkyMapToBegin recreates this same map.
        CuridSkyMap = idSkyMap;

        // SetFog indexes both its colour switch and fog_dic with the map id.
        SetFog(idSkyMap, _fogstate);
    }

    public void SetSkyMap(int idSkyMap, bool _fogstate=true)
    {
        SetSkyMap_Begin(idSkyMap,_fogstate);
    }


    //回到开始位置
    public void RestoreSkyMapToBegin()
    {
        SkyClean();
        // Recreates the last map's sky and leaves the current fog settings unchanged.
        curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[CuridSkyMap]) as GameObject;
        curSkyObj.transform.parent = transform;
        curSkyObj.transform.localPosition = Vector3.zero;
        curSkyObj.transform.localEulerAngles = Vector3.zero;
    }


    //设置天空盒大型水下关卡地图
    public void SetSkySpecail()
    {
        SkyClean();

        // Uses prefab slot 3 with the default fog colour and whatever fog distances the fields
        // hold at this point.
        curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[3]) as GameObject;
        curFogColor = FogColor_0;
        curSkyObj.transform.parent = transform;
        curSkyObj.transform.localPosition = Vector3.zero;
        curSkyObj.transform.localEulerAngles = Vector3.zero;

        RenderSettings.fogColor = curFogColor;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;
    }

    /*天空盒变化 style 0普通主城1大型地图2地宫*/
    public void SetSky(int style)
    {
        SkyClean();
        UpSky(style);
    }

    //天空盒清除
    private void SkyClean()
    {
        if (curSkyObj != null)
        {
            Destroy(curSkyObj);
        }
    }

    //天空盒基本信息
    private void UpSky(int style)
    {
        curStyle = style;
        //天空切换
        switch (style)
        {
            case 0://寒冰房
                curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[0]) as GameObject;
                curFogColor = FogColor_0;
                break;
            case 1://空干身
                curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[1]) as GameObject;
                curFogColor = FogColor_1;
                break;
            case 2://烈火房
                curSkyObj = Instantiate(CfgCollectorManager.Instance.pSkyMapData[2]) as GameObject;
                curFogColor = FogColor_2;
                break;
        }
        curSkyObj.transform.parent = transform;
        curSkyObj.transform.localPosition = Vector3.zero;
        curSkyObj.transform.localEulerAngles = Vector3.zero;

        // ChangeLight turns fog on and applies curFogColor with the stored linear distances; its
        // style argument is not read.
        ChangeLight(curStyle);
    }

    void LateUpdate()
    {
    }

    public void InitSkyBox()
    {
        // After SetSkyInit curHeight is 0, so this puts the sky at the origin until SetSkyHeight
        // runs.
        transform.position = new Vector3(0f, curHeight, 0f);
    }

    private void ChangeLight(int style)
    {
        RenderSettings.fog = true;
        RenderSettings.fogColor = curFogColor;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;
    }

    private void SetFog(int style ,bool _fogstate = true)
    {
        Color mfogColor = FogColor_0;

        // _fogstate only switches fog on or off; the colour and distances below are written either
        // way.
        RenderSettings.fog = _fogstate;

        // Ids without their own case, such as 4, 5 and 6, use FogColor_0.
        switch (style)
        {
            case 0:
                mfogColor = FogColor_0;
                break;
            case 1:
                mfogColor = FogColor_1;
                break;
            case 2:
                mfogColor = FogColor_2;
                break;
            case 3:
                mfogColor = FogColor_3;
                break;
            case 7:
                mfogColor = FogColor_7;
                break;
            default:
                mfogColor = FogColor_0;
                break;
        }

        // Example: id 7 gives a start of 20 and an end of 360. These values also stay in the
        // fields for later calls.
        fogStartDistance = fog_dic[style,0];
        fogEndDistance = fog_dic[style,1];
        
        RenderSettings.fogColor = mfogColor;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;
    }
}
