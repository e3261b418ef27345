/*
 * Startup behaviour that stores itself as the static Instance in Start and then loads the
 * MainScreen scene.
 */
using UnityEngine;

public class UIManagerLoading : MonoBehaviour {
    public static UIManagerLoading Instance;
    // Use this for initialization
    void Start () {
        Instance = this;
        MonoSingleton<GameSceneManager>.Instance.LoadScene("MainScreen");
    }
}
