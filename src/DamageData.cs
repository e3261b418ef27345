/*
 * Holds one damage record carrying a single integer credit value.
 */
using UnityEngine;

public class DamageData : AbstractStruct
{
	public DamageData()
	{
	}

	public int Credit
	{
		get;
		set;
	}
}
