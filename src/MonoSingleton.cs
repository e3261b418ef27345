using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{

	// Singleton instance.
	private static T m_Instance = null;

	protected MonoSingleton()
	{
	}

	/// <summary>
	/// Init runs only when the getter has to create the object, not for an instance found in the
	/// scene.
	/// </summary>
	public static T Instance
	{
		get
		{
			// If the instance is nonexistent, look for an existing one.
			// If there's none, create a new one.
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(T)) as T;
				
				if (m_Instance == null)
				{
					// Create an object to attach the singleton to.
					m_Instance = new GameObject("Singleton of " + typeof(T)
					                            , typeof(T)).GetComponent<T>();
                    m_Instance.Init();
				}
			}

			return m_Instance;
		}
	}

	/// <summary>
	/// The first instance to wake claims the slot and persists across scene loads. Later ones leave
	/// the slot unchanged.
	/// </summary>
	void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this as T;
			// Persist the singleton across level loads.
			DontDestroyOnLoad(gameObject);
		}
	}

    public virtual void Init()
    {

    }

	/// <summary>
	/// After this, a later access finds or creates the object again.
	/// </summary>
	void OnApplicationQuit()
	{
		m_Instance = null;
	}
}
