/*
 * Adds a GUITexture in Awake so Start can find it, then shows mtexture at screen size, inset 65
 * pixels right.
 */
using UnityEngine;

public class AddBackground : MonoBehaviour {
	public Texture2D mtexture;
	void Awake(){
		gameObject.AddComponent<GUITexture>();
	}

	void Start () {
		gameObject.GetComponent<GUITexture>().texture = mtexture;
		transform.localScale = new Vector3(0,0,0);
		transform.localPosition = new Vector3(0,0,25);
		gameObject.GetComponent<GUITexture>().pixelInset = new Rect(65,0,Screen.width,Screen.height);
	}

}
