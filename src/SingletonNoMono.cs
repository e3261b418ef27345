/*
 * Lazily creates one shared T on first access to Instance, under a lock so that concurrent first
 * calls get the same object.
 */
using UnityEngine;

public class SingletonNoMono<T> where T : new()
{
    private static T mInstance;
    private static object _lock = new object();

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (mInstance == null)
                {
                    mInstance = (default(T) != null) ? default(T) : new T();
                }
            }
            return mInstance;
        }
    }
}
