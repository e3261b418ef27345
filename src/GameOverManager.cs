using UnityEngine;

/// <summary>
/// Sets the GameOver trigger every frame once health is at or below zero, then reloads the current
/// scene after restartDelay seconds.
/// </summary>
public class GameOverManager : MonoBehaviour 
{
	public PlayerHealth playerHealth;       // Reference to the player's heatlh.
	
	
	Animator anim;                          // Reference to the animator component.
	float restartTimer;                     // Timer to count up to restarting the level
	public  float restartDelay = 5f; 
	void Awake ()
	{
		anim = GetComponent <Animator>();
	}

	void Update ()
	{
		if(playerHealth.currentHealth<= 0)
		{
			anim.SetTrigger ("GameOver");			
			restartTimer += Time.deltaTime;
			if(restartTimer >= restartDelay)
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
