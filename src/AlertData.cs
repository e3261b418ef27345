/*
 * Holds one alert record: its alert type, text content and integer id.
 */
using UnityEngine;

public class AlertData : AbstractStruct
{
	public AlertData()
	{
	}

	public EnumDataDef.AlertType AlertType
	{
		get;
		set;
	}

	public string Content
	{
		get;
		set;
	}

	public int Id
	{
		get;
		set;
	}
}
