using UnityEngine;

/// <summary>
/// A loaded resource that its holder frees with Destroy.
/// </summary>
public class ResObject
{
    public virtual void Destroy()
    {
    }
}

/// <summary>
/// A prefab held until a pool has taken it (ReleaseGameObject drops the reference) or it is freed
/// (Destroy destroys the object still held).
/// </summary>
public class ResGameObject : ResObject
{
    public GameObject pPrefab { get; set; }

    public void ReleaseGameObject()
    {
        pPrefab = null;
    }

    public override void Destroy()
    {
        if (pPrefab != null)
        {
            Object.Destroy(pPrefab);
            pPrefab = null;
        }
    }
}
