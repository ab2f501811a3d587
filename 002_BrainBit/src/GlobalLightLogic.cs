using UnityEngine;

public class GlobalLightLogic : MonoBehaviour {

	/// <summary>
	/// Instance is never assigned here; callers must set it.
	/// </summary>
	private static GlobalLightLogic mInstance = null;

    private Color lightColor;
    private bool lightflag = false;

    private Transform lightColorGo;
    private static string lightPath = "DirLight";
    private float lightTime = 1f;
    public static GlobalLightLogic Instance
    {
        get {  return mInstance; }
        set { mInstance = value; }
    }

    public void InitLight()
    {
        // Requires a child named DirLight with a Light component, or the colour read throws.
        lightColorGo = transform.Find(lightPath);
        lightColor = lightColorGo.GetComponent<Light>().color;
    }

    public void SetParent(Transform tfparent)
    {
        this.transform.SetParent(tfparent);
        // The parent's world pose is zeroed after parenting, so this object's local offset becomes
        // its world pose.
        tfparent.position = Vector3.zero;
        tfparent.rotation = Quaternion.identity;
    }
}
