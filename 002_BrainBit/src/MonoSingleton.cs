/*
 * Gives each MonoBehaviour subclass T one shared instance. Instance first looks for an existing T
 * in the scene and otherwise creates a GameObject holding T. Awake claims the instance and keeps
 * its object across scene loads.
 */
using UnityEngine;
/// <summary>
/// MonoBehavior单例父类
/// </summary>
/// <typeparam name="T">单例类型</typeparam>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T m_Instance;
    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType(typeof(T)) as T;
                if (m_Instance == null)
                {
                    m_Instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    // Init runs only for an instance created here, not for one found in the scene.
                    m_Instance.Init();
                }
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this as T;
            DontDestroyOnLoad(this.gameObject);
        }
    }
    public virtual void Init()
    {
    }

    void OnApplicationQuit()
    {
        m_Instance = null;
    }
}
