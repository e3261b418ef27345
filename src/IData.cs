/*
 * Loads a comma-separated text asset from Resources into a hashtable and answers lookups by column
 * name and row id. InitData splits the text into rows and cells, then stores each cell under the
 * key "column_rowId". GetProperty builds the same key and returns an empty string when it is
 * absent, so subclasses must call InitData before any lookup.
 */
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

	protected void InitData(string fileName)
	{
		this.DataTable = new Hashtable();
		TextAsset textAsset = UnityEngine.Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
		// Splitting only on '\r' leaves a leading '\n' on lines that ended in "\r\n"; the Trim
		// below strips it from the id, and a line holding only "\n" is skipped as blank.
		string[] lines = textAsset.text.Split(new char[]
		{
			'\r'
		});
		string[][] rows = new string[lines.Length][];
		for (int i = 0; i < lines.Length; i++)
		{
			rows[i] = lines[i].Split(new char[]
			{
				','
			});
		}
		int rowCount = rows.Length;
		// The column count comes from the first row, so a shorter later row throws inside the try,
		// and that row keeps only the cells added before the throw.
		int columnCount = rows[0].Length;
		int headerRow = 0;
		// DataRow counts the rows after the first, minus blank and header rows: five lines with
		// one blank give 3.
		this.DataRow = rowCount - 1;
		for (int j = 1; j < rowCount; j++)
		{
			if (rows[j][0] == "\n" || rows[j][0] == string.Empty)
			{
				rowCount--;
				this.DataRow = rowCount - 1;
			}
			else
			{
				string rowId = rows[j][0].Trim();
				// headerRow starts at 0, so the first line names the columns until a row starting
				// with Id replaces it; that Id row is still stored, so keys like "Name_Id" map to
				// column names.
				if (rowId == "Id")
				{
					rowCount--;
					this.DataRow = rowCount - 1;
					headerRow = j;
				}
				try
				{
					for (int k = 1; k < columnCount; k++)
					{
						// A header cell "Content" and row id "3" give the key "Content_3"; a
						// repeated key makes Add throw, which ends that row.
						this.DataTable.Add(rows[headerRow][k] + "_" + rowId, rows[j][k]);
					}
				}
				catch
				{
				}
			}
		}
	}

	public int GetDataRow()
	{
		return this.DataRow;
	}

	protected virtual string GetProperty(string name, int id)
	{
		return this.GetProperty(name, id.ToString());
	}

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
