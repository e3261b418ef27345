using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
	public static int score;        // The player's score.
	Text scoreText;                 // Reference to the Text component.
	
	
	/// <summary>
	/// score is static and outlives scene reloads, so Awake sets it back to zero.
	/// </summary>
	void Awake ()
	{
		// Set up the reference.
		scoreText = GetComponent <Text> ();
		
		// Reset the score.
		score = 0;
	}


	void Update ()
	{
		scoreText.text = "得分：" + score;
	}
}
