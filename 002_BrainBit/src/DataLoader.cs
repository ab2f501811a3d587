using System;
using UnityEngine;

public abstract class DataLoader
{
    protected static readonly bool m_isPreloadData;

    protected readonly string m_resourcePath;
    protected readonly string m_fileExtention;
    protected Action<int, int> m_progress;
    protected Action m_finished;

#if UNITY_EDITOR
    static DataLoader()
    {
        m_isPreloadData = true;
    }
#else
    static DataLoader()
    {
        m_isPreloadData = true;
    }
#endif
}
