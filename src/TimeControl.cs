/*
 * Keeps a persisted countdown to the next free draw, stored as a date string in player data and
 * counted down once per second by a coroutine.
 */
using UnityEngine;
using System.Collections;
using System;

public class TimeControl : MonoSingleton<TimeControl>
{
	private bool isTiming;
    private DateTime nextFreeDrawTime;
	public int TimeLeft4Free;
	public int physicalTime = 300;

	void Start(){

	}

    public void ResetFreeTime()
    {
        // Sets the next free draw ten hours ahead, which gives 36000 seconds, saves it, and
        // restarts the countdown.
        nextFreeDrawTime = DateTime.Now.AddHours(10);
        DataCenter.Instance.PlayerData.FreeDrawTime = nextFreeDrawTime.ToString("yyyy-MM-dd HH:mmm:ss");
        DataCenter.Instance.PlayerData.SaveConfigData();
        TimeLeft4Free = (int)(nextFreeDrawTime - DateTime.Now).TotalSeconds;
        // Stopping by name first stops any running countdown before a new one starts.
        StopCoroutine("CountFreeDraw");
        StartCoroutine("CountFreeDraw");
    }

    public override void Init()
    {
        isTiming = false;
        // Restarts the countdown only if the saved time is still in the future; otherwise
        // TimeLeft4Free keeps its current value.
        nextFreeDrawTime = DateTime.Parse(DataCenter.Instance.PlayerData.FreeDrawTime);
        if (nextFreeDrawTime > DateTime.Now)
        {
            TimeLeft4Free = (int)(nextFreeDrawTime - DateTime.Now).TotalSeconds;
            StopCoroutine("CountFreeDraw");
            StartCoroutine("CountFreeDraw");
		}
    }

    IEnumerator CountFreeDraw()
    {
        // Decrements before each one-second wait: for example, starting at 90 it reaches 0 after
        // about 89 seconds.
        while (TimeLeft4Free > 0)
        {
            TimeLeft4Free--;
            yield return new WaitForSeconds(1f);
            }
    }
}
