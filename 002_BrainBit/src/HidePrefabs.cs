/*
 * Deactivates its own GameObject once it has been active for hideTime seconds, and restarts the
 * count each time it is enabled.
 */
using UnityEngine;

public class HidePrefabs : MonoBehaviour
{
    /// <summary>
    /// With the default of 0, the object hides on the first Update after it is enabled.
    /// </summary>
    public float hideTime = 0f;
    private float m_fCurHideTime = 0f;

    // Use this for initialization
    void OnEnable()
    {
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
                gameObject.SetActive(false);
            }
        }
    }
}
