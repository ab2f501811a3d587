/*
 * Returns a spawned effect to the spawn manager after it has been active for hideTime seconds, and
 * can optionally detach it from its parent at the same moment.
 */
using UnityEngine;

public class HideEffectWithSpawn : MonoBehaviour
{
    public float hideTime = 1f;
    float m_fCurHideTime = 0f;
    public bool isOutParent = false;
    // Use this for initialization
    void OnEnable()
    {
        // The timer restarts here, so a pooled instance that is reused always gets its full
        // hideTime again.
        m_fCurHideTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeSelf)
        {
            m_fCurHideTime += Time.deltaTime;
            if (m_fCurHideTime >= hideTime)
            {
                m_fCurHideTime = 0f;
                if (GameSpawnManager.Instance != null)
                {
                    GameSpawnManager.Instance.DespawnEffect(gameObject);
                }
                // Detaching happens only after the despawn request, so the object leaves whatever
                // hierarchy it was attached to.
                if (isOutParent)
                {
                    transform.parent = null;
                }
            }
        }
    }
}
