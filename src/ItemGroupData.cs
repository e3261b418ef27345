/*
 * Lazily created singleton over the Data/ItemGroupData table; GetContent returns an id's Content
 * cell, or an empty string when absent.
 */
using UnityEngine;

public class ItemGroupData : IData
{
	private static ItemGroupData instance;

	private ItemGroupData()
	{
		base.InitData("Data/ItemGroupData");
	}

	public static ItemGroupData Instance
	{
		get
		{
			if (ItemGroupData.instance == null)
			{
				ItemGroupData.instance = new ItemGroupData();
			}
			return ItemGroupData.instance;
		}
	}

	/// <summary>
	/// Rebuilds the table from the asset, replacing all earlier entries.
	/// </summary>
	public void RefreshData()
	{
		base.InitData("Data/ItemGroupData");
	}

	public string GetContent(int Id)
	{
		return base.GetProperty("Content", Id);
	}
}
