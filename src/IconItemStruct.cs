/*
 * Base record for icon items, holding an item id and a slot index.
 */
using UnityEngine;

public class IconItemStruct : AbstractStruct
{
	public IconItemStruct()
	{
	}

	public int Id
	{
		get;
		set;
	}

	public int Slot
	{
		get;
		set;
	}
}
