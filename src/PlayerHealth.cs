/**
 * @Desc 玩家与敌人碰撞后，-
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's health, drives the HUD slider and red damage flash, and reports death once to
/// PlayerController.
/// </summary>
public class PlayerHealth : MonoBehaviour {
    public int currentHealth;              // Current health
    public Slider healthSlider;            // Player HUD status bar

    public Image damageImage;              // Damage Image
    public AudioClip deathClip;            // Death prompt tone

    private bool isDead;                   // Whether to die
    private bool damaged;                  // Whether it's been hurt
    public int startingHealth = 200;       // Default health
    public float flashSpeed = 5f;          // Flicker speed
    public Color flashColour = new Color (1f, 0f, 0f, 0.1f); // Flicker color

    private void Awake () {
        // Initial health
        currentHealth = startingHealth;
    }

    void Start () {

    }

    /// <summary>
    /// The flash is set only in a frame after a hit; clearing damaged every frame lets it fade from
    /// the next frame on.
    /// </summary>
    void Update () {
        if (damaged) {
            damageImage.color = flashColour;
        } else {
            // Fade damageImage out
            damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        damaged = false;
    }

    public void TakeDamage (int amount) {
        damaged = true;

        // Blood minus
        currentHealth -= amount;

        healthSlider.value = currentHealth;

        // isDead makes sure Dead is called only once, even if more damage arrives after health
        // reaches zero or below.
        if (currentHealth <= 0 && !isDead) {
            isDead = true;
            PlayerController.Instance.Dead ();
        }

    }

}
