/*
 * Holds global run and jump tuning values as a ConfigDataT<GlobalData> type.
 */
using UnityEngine;

public class GlobalData : ConfigDataT<GlobalData>
{
	public GlobalData()
	{
		// Only these four values get defaults; every other property starts at zero until something
		// sets it.
		this.OrigRunSpeed = 300f;
		this.MaxRunSpeed = 500f;
		this.FirstJumpValue = 11.5f;
		this.SecondJumpValue = 10f;
	}

	public int id
	{
		get;
		set;
	}

	public float OrigRunSpeed
	{
		get;
		set;
	}

	public float StartRunSpeed
	{
		get;
		set;
	}

	public float MaxRunSpeed
	{
		get;
		set;
	}

	public float SlideRunSpeed
	{
		get;
		set;
	}

	public float jumpRunSpeedMulti
	{
		get;
		set;
	}

	public float dashRunSpeedMulti
	{
		get;
		set;
	}

	public float dashTime
	{
		get;
		set;
	}

	public float FirstJumpValue
	{
		get;
		set;
	}

	public float SecondJumpValue
	{
		get;
		set;
	}

	public float CurGraity
	{
		get;
		set;
	}

	public int JumpAttackCount
	{
		get;
		set;
	}
}
