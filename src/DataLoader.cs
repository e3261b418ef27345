/*
 * Base state for data loaders: resource path, file extension, progress and finish callbacks, and a
 * static preload flag that is always true.
 */
using System;
using Object = UnityEngine.Object;

public abstract class DataLoader
{
    protected static readonly bool m_isPreloadData;

    protected readonly string m_resourcePath;
    protected readonly string m_fileExtention;


    protected System.Action<int, int> m_progress;
    protected System.Action m_finished;


    static DataLoader()
    {
        m_isPreloadData = true;
    }

    protected DataLoader()
    {
    }
}
