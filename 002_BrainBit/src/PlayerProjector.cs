/*
 * Builds a blob shadow from two parts on one object: a projector whose material samples a
 * single-channel render texture, and an orthographic camera that draws only the caster layers into
 * that texture with a replacement shader. CreateIt must run once before the object is shown.
 * ShowIt attaches a target, and LateUpdate then keeps the object 5 units back along its forward
 * axis from that target. HideIt stops the following.
 */
using UnityEngine;

public class PlayerProjector : MonoBehaviour
{
    public float ProjectorSize = 1f;

    public LayerMask LayerCaster;
    public LayerMask LayerIgnoreReceiver;

    private Projector _projector;

    private Camera _shadowCam;

    private RenderTexture _shadowRt;

    private IProjector _iplayerTf;


    private int RenderTexSize = 1024;
    /// <summary>
    /// Copied from the shared static rotation when the component is constructed, so later changes
    /// to that static value do not affect existing projectors.
    /// </summary>
    private readonly Vector3 _initRotation = PlayerProjectorGlobalData.RotV3;

    #region public
    public void CreateIt()
    {
        transform.localEulerAngles = _initRotation;
        // The texture is 1024 by 1024, single channel and has no depth buffer. That is enough for
        // a grey shadow mask.
        _shadowRt = new RenderTexture(RenderTexSize, RenderTexSize, 0, RenderTextureFormat.R8);
        _shadowRt.name = "ShadowRT";
        _shadowRt.antiAliasing = 1;
        _shadowRt.filterMode = FilterMode.Bilinear;
        _shadowRt.wrapMode = TextureWrapMode.Clamp;

        _projector = GetComponent<Projector>();
        _projector.orthographic = true;
        // The projector and the camera share ProjectorSize, so the texture the camera renders maps
        // one-to-one onto the area the projector covers.
        _projector.orthographicSize = ProjectorSize;
        _projector.ignoreLayers = (int)LayerIgnoreReceiver;
        // The projector material must expose a _ShadowTex property, or it never sees the rendered
        // mask.
        _projector.material.SetTexture("_ShadowTex", _shadowRt);

        _shadowCam = gameObject.AddComponent<Camera>();
        _shadowCam.clearFlags = CameraClearFlags.SolidColor;
        _shadowCam.backgroundColor = Color.black;
        _shadowCam.orthographic = true;
        _shadowCam.orthographicSize = ProjectorSize;
        // A depth of -10 makes this camera render before cameras with a higher depth in the same
        // frame.
        _shadowCam.depth = -10f;
        // Matching clip planes make the camera capture the same volume that the projector throws
        // the shadow into.
        _shadowCam.nearClipPlane = _projector.nearClipPlane;
        _shadowCam.farClipPlane = _projector.farClipPlane;
        _shadowCam.targetTexture = _shadowRt;
        SwitchCommandBuffer();
    }


    public void ShowIt(IProjector iProjector)
    {
        _iplayerTf = iProjector;
        // This uses the forward axis from before the rotation on the next line, so the first
        // placement can differ. LateUpdate then recomputes it with the straight-down rotation.
        transform.position = _iplayerTf.GetToProjectorTransform().position - transform.forward * 5;
        // An X angle of 90 turns forward to straight down, so subtracting forward times 5 places
        // the object 5 units above the target.
        transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
    }

    public void HideIt()
    {
        _iplayerTf = null;
    }

    void LateUpdate()
    {
        if (_iplayerTf != null)
        {
            // Runs after the target's own movement in Update, so the shadow does not lag one frame
            // behind.
            transform.position = _iplayerTf.GetToProjectorTransform().position - transform.forward * 5;
        }
    }

    #endregion ;


    #region private
    private void SwitchCommandBuffer()
    {
        var shader = Shader.Find("ProjectorShadow/ShadowCaster2");

        _shadowCam.cullingMask = (int)LayerCaster;
        // With the "RenderType" tag, an object is drawn only if the replacement shader has a
        // subshader with a matching RenderType value. Everything else outside the caster mask is
        // culled.
        _shadowCam.SetReplacementShader(shader, "RenderType");
    }
    #endregion ;
}
