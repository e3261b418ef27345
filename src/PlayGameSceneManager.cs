using UnityEngine;

public class PlayGameSceneManager : MonoBehaviour {

    /// <summary>
    /// Sets up the UI in Awake so it is ready before any Start method runs in this scene.
    /// </summary>
    void Awake()
    {
        SingletonNoMono<UIManager_old>.Instance.InitUINeed();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
