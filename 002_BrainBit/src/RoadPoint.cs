/*
 * Trigger on a road's start or end point that disables its own collider on first contact; a
 * layer-12 object entering StartPoint asks SceneSectionManager to create scene logic when UseMode
 * is 1.
 */
using UnityEngine;

public class RoadPoint : MonoBehaviour
{
    private const string StartPointName = "StartPoint";
    private const string EndPointName = "EndPoint";

    void OnTriggerEnter(Collider other)
    {
        BoxCollider colliderBox = transform.GetComponent<BoxCollider>();

        if (colliderBox != null)
        {
            colliderBox.enabled = false;
        }

        if (other.gameObject.layer == 12)
        {
            if (transform.name.Equals(StartPointName))
            {
                if (SceneSectionManager.Instance.UseMode==1)
                SceneSectionManager.Instance.CreateLogic_ScenePoint();
            }
        }
    }
}
