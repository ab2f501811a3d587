/*
 * Keeps a static Instance slot that callers assign, reads the colour of the Light on the child
 * found at lightPath when InitLight runs, and lets SetParent place this object under another
 * transform.
 */
using UnityEngine;

public class GlobalLightLogic : MonoBehaviour {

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
        // InitLight needs a child named by lightPath that carries a Light component.
        lightColorGo = transform.Find(lightPath);
        lightColor = lightColorGo.GetComponent<Light>().color;
    }

    public void SetParent(Transform tfparent)
    {
        this.transform.SetParent(tfparent);
        // This object's local pose is zeroed after parenting, so it takes on the parent's
        // world pose.
        this.transform.localPosition = Vector3.zero;
        this.transform.localRotation = Quaternion.identity;
    }
}
