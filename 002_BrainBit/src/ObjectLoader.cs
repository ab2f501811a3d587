using UnityEngine;

/// <summary>
/// Loads sprites and prefabs from Resources by path (no extension).
/// </summary>
public static class ObjectLoader
{
    public static Sprite GetSpriteBySpriteHolder(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// Null when no prefab has that path.
    /// </summary>
    public static ResGameObject LoadGameObject(string path)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }
        ResGameObject res = new ResGameObject();
        res.pPrefab = prefab;
        return res;
    }
}
