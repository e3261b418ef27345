/*
 * Icon item record that adds a count to the inherited id and slot.
 */
using UnityEngine;

public class GoodDataStruct : IconItemStruct
{
	public GoodDataStruct()
	{
	}

	public int Num
	{
		get;
		set;
	}
}
