using UnityEngine;

public class StartGame : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    #region 
    /// <summary>
    /// Loads the play scene by name, so the scene must be present in the build settings.
    /// </summary>
    void StartButtonClick()
    {
        Debug.Log(string.Format("StartButtonClick"));
        Application.LoadLevel("GameScreen");
    }

    void CloseButtonClick()
    {
        Debug.Log(string.Format("CloseButtonClick"));
        Application.Quit();
    }
    #endregion
}
