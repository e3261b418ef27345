using UnityEngine;

public class ItemGroup : MonoBehaviour {

    /// <summary>
    /// //道具组
    /// </summary>
    public int itemID;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
