/*
 * Single persistent MonoBehaviour that relays Unity's engine callbacks to the SystemManager
 * singleton. The first instance to wake initialises SystemManager and survives scene loads, while
 * frame updates, scene loads and quit are forwarded with their time steps. It also lets plain
 * classes, such as game states, run coroutines through DoCoroutine.
 */
using UnityEngine;

public class GameInterface : MonoBehaviour
{
    // Methods
    public GameInterface()
    {

    }

    private void Awake()
    {
        lock(this)
        {
            // A later copy, for example from reloading a scene that contains this object, destroys
            // its own GameObject so Instance and SystemManager initialisation stay single.
            if (null == mInstance)
            {
                mInstance = this;
                SingletonNoMono<SystemManager>.Instance.Initialize();
                DontDestroyOnLoad(base.gameObject);
            }
            else
            {
                Destroy(base.gameObject);
            }
        }
    }

    public void DoCoroutine(MonoCoroutine coroutine, ParamTable table)
    {
        // Calling the delegate with the table builds the enumerator, which then runs on this
        // persistent object and so keeps going across scene loads.
        base.StartCoroutine(coroutine(table));
    }

    private void FixedUpdate()
    {
        float fixedDeltaTime = Time.fixedDeltaTime;
        SingletonNoMono<SystemManager>.Instance.FixedUpdate(fixedDeltaTime);
    }

    private void LateUpdate()
    {
        float deltaTime = Time.deltaTime;
        SingletonNoMono<SystemManager>.Instance.LateUpdate(deltaTime);
    }
    /// <summary>
    /// Public and not an engine message, so it only runs when other code calls it.
    /// </summary>
    public void OnLevelGoingUnload()
    {
        SingletonNoMono<SystemManager>.Instance.OnLevelGoingUnload();
    }
    private void OnApplicationQuit()
    {
        SingletonNoMono<SystemManager>.Instance.Destroy();
    }

    private void OnLevelWasLoaded(int levelId)
    {
        SingletonNoMono<SystemManager>.Instance.OnLevelWasLoaded(levelId);
    }

    private void Update()
    {
        float deltaTime = Time.deltaTime;
        SingletonNoMono<SystemManager>.Instance.Update(deltaTime);
    }

    // Properties
    public static GameInterface Instance {
        get
        {
            return mInstance;
        }
    }

    // Fields
    private static GameInterface mInstance = null;
}
