using UnityEngine;
using UnityEngine.UI;

public class UIFps : MonoBehaviour
{
    // Assign a UI Text to make a frames/second indicator.
    //
    // It calculates frames/second over each updateInterval,
    // so the display does not keep changing wildly.
    //
    // It is also fairly accurate at very low FPS counts (<10).
    // We do this not by simply counting frames per interval, but
    // by accumulating FPS for each frame. This way we end up with
    // correct overall FPS even if the interval renders something like
    // 5.5 frames.

    public Text fpsText;
    private float updateInterval = 0.5F;

    float accum = 0; // FPS accumulated over the interval
    float frames = 0; // Frames drawn over the interval
    float timeleft; // Left time for current interval

    void Start()
    {
        // With no Text assigned, the component is disabled so Update never runs.
        if (!fpsText)
        {
            base.enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // unscaledDeltaTime is real time, so each frame adds its real frames per second at any timeScale,
        // also while the game is paused. For example, a 1/60 s frame adds 60.
        accum += (1f / Time.unscaledDeltaTime);
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            fpsText.text = "" + (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0f;
        }
    }
}
