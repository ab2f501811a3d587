/*
 * At StartAni, finds the scene object named by GOName, which subclasses set first. It releases any
 * old render texture on that object's child camera and gives it a new screen-sized one with 24-bit
 * depth. That texture is then shown on the first material of a child mesh.
 */
using UnityEngine;

/// <summary>
/// 能互动的角标
/// </summary>
public class AniDoubleSize : AniBase
{
    protected string GOName = string.Empty;
    private const string DoubleSizeCamera = "Node/Camera1";
    private const string DoubleSizeMat = "Node/EffectAnimation/set/Portalbox_test";
    private GameObject cameraGO;
    private Camera camera1;
    private Material camera1Mat;
    private MeshRenderer renderMat;

    public override void StartAni()
    {
        base.StartAni();
        GameObject camObj = GameObject.Find(GOName);
        camera1 = camObj.transform.Find(DoubleSizeCamera).GetComponent<Camera>();
        if (camera1.targetTexture != null)
        {
            camera1.targetTexture.Release();
        }
        camera1.targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
        renderMat = transform.Find(DoubleSizeMat).GetComponent<MeshRenderer>();
        camera1Mat = renderMat.materials[0];
        camera1Mat.mainTexture = camera1.targetTexture;
    }
}
