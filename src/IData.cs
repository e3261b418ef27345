using System;
using System.Collections;
using UnityEngine;

public class IData
{
	protected Hashtable DataTable;

	private int DataRow;

	public IData()
	{
	}

	/// <summary>
	/// Header is row 0. Each value is keyed "&lt;header cell&gt;_&lt;first cell of row&gt;", so
	/// GetProperty("Content", 5) reads column Content of the row that starts with 5. A row starting
	/// with "Id" becomes the header for the rows after it.
	/// </summary>
	protected void InitData(string fileName)
	{
		this.DataTable = new Hashtable();
		// Throws a NullReferenceException when no TextAsset exists at fileName.
		TextAsset textAsset = UnityEngine.Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
		// Splitting on '\r' leaves '\n' at the start of each following CRLF line. Only the first
		// cell is trimmed, so a line that is just "\n" counts as blank.
		string[] array = textAsset.text.Split(new char[]
		{
			'\r'
		});
		string[][] array2 = new string[array.Length][];
		for (int i = 0; i < array.Length; i++)
		{
			array2[i] = array[i].Split(new char[]
			{
				','
			});
		}
		int num = array2.Length;
		int num2 = array2[0].Length;
		int num3 = 0;
		this.DataRow = num - 1;
		for (int j = 1; j < num; j++)
		{
			if (array2[j][0] == "\n" || array2[j][0] == string.Empty)
			{
				num--;
				this.DataRow = num - 1;
			}
			else
			{
				string text = array2[j][0].Trim();
				if (text == "Id")
				{
					num--;
					this.DataRow = num - 1;
					num3 = j;
				}
				// Hashtable.Add throws on a duplicate key, and so does a row shorter than the
				// header. The catch then skips the rest of that row, and earlier entries win.
				try
				{
					for (int k = 1; k < num2; k++)
					{
						this.DataTable.Add(array2[num3][k] + "_" + text, array2[j][k]);
					}
				}
				catch
				{
				}
			}
		}
	}

	/// <summary>
	/// Counts data rows only, excluding the header, blank lines and "Id" rows.
	/// </summary>
	public int GetDataRow()
	{
		return this.DataRow;
	}

	protected virtual string GetProperty(string name, int id)
	{
		return this.GetProperty(name, id.ToString());
	}

	/// <summary>
	/// Returns an empty string, not null, when the key is absent.
	/// </summary>
	protected virtual string GetProperty(string name, string id)
	{
		string key = name + "_" + id;
		if (this.DataTable.ContainsKey(key))
		{
			return this.DataTable[key].ToString();
		}
		return string.Empty;
	}

	public void JustInit()
	{
	}
}
