/*
 * On Awake, loads the player configuration first, then initializes the time control and scene
 * manager singletons in that order.
 */
using UnityEngine;

public class GameInitialize : MonoBehaviour {

    private void Awake()
    {
        DataCenter.Instance.PlayerData.LoadConfigData();
        MonoSingleton<TimeControl>.Instance.Init();
        MonoSingleton<GameSceneManager>.Instance.Init();
    }

    // Update is called once per frame
    void Update () {
	
	}

    private void SetResolution()
    {
        Screen.SetResolution(854, 480, true);
    }
}
