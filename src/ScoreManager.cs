using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
	public static int score;        // The player's score.
	Text text;                      // Reference to the Text component.
	
	
	/// <summary>
	/// score is static and outlives scene reloads, so Awake sets it back to zero.
	/// </summary>
	void Awake ()
	{
		// Set up the reference.
		text = GetComponent <Text> ();
		
		// Reset the score.
		score = 0;
	}


	void Update ()
	{
		text.text = "得分：" + score;
	}
}
