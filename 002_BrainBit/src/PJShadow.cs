using UnityEngine;

/// <summary>
/// A projector shadow that follows a target from above, like PlayerProjector: ShowIt shows it
/// over the target, HideIt hides it.
/// </summary>
public class PJShadow : MonoBehaviour
{
    private Transform mTarget;

    public void ShowIt(Transform target)
    {
        mTarget = target;
        gameObject.SetActive(true);
        transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
        Follow();
    }

    public void HideIt()
    {
        mTarget = null;
        gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        if (mTarget != null)
        {
            Follow();
        }
    }

    private void Follow()
    {
        transform.position = mTarget.position - transform.forward * 5;
    }
}
