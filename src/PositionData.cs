/*
 * Simple holder for a Vector3 position, a mode string and a depth flag.
 */
using UnityEngine;

public class PositionData : AbstractStruct {
	public PositionData()
	{
	}
	
	public Vector3 Position{get;set;}
	public string modeState {get;set;}
    public bool depth { get; set; }
}
