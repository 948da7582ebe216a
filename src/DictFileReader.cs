/*
 * Reads one data table: a UTF-8 text file whose first line holds the column names and every
 * following non-blank line one record, cells separated by TAB. A relative path is taken from the
 * folder the game runs in. The whole file is read at construction and the callback then gets the
 * reader, so a table's DoParse can pull the rows with ReadRow and find columns by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class DictFileReader
{
	/// <summary>
	/// Table key handed out by the server config (encry_code); kept as sent, the files are plain text.
	/// </summary>
	public static int lala;

	public delegate void LoadFinishedCallBack(DictFileReader fileReader);

	/// <summary>
	/// Column name from the header line to its cell index.
	/// </summary>
	public Dictionary<string, int> typeName2Index = new Dictionary<string, int>();

	List<string[]> m_rows = new List<string[]>();
	int m_rowIndex;

	/// <summary>
	/// A missing file is logged and gives a table with no rows, so loading still finishes.
	/// </summary>
	public DictFileReader(string fullName, LoadFinishedCallBack callBack)
	{
		string filePath = fullName;
		if (!Path.IsPathRooted(filePath))
		{
			filePath = Path.Combine(AppContext.BaseDirectory, filePath);
		}
		if (File.Exists(filePath))
		{
			Parse(File.ReadAllText(filePath, Encoding.UTF8));
		}
		else
		{
			UnityEngine.Debug.LogError("DictFileReader file not found: " + filePath);
		}
		if (callBack != null)
		{
			callBack(this);
		}
	}

	void Parse(string text)
	{
		string[] lines = text.Split('\n');
		bool header = true;
		foreach (string raw in lines)
		{
			string line = raw.TrimEnd('\r');
			if (header)
			{
				line = line.TrimStart('\uFEFF');
				string[] names = line.Split('\t');
				for (int i = 0; i < names.Length; i++)
				{
					string name = names[i].Trim();
					if (name.Length > 0 && !typeName2Index.ContainsKey(name))
					{
						typeName2Index.Add(name, i);
					}
				}
				header = false;
				continue;
			}
			if (line.Trim().Length == 0)
			{
				continue;
			}
			string[] cells = line.Split('\t');
			// A row cut short (trailing empty cells dropped by an editor) is padded to the header.
			if (cells.Length < typeName2Index.Count)
			{
				Array.Resize(ref cells, typeName2Index.Count);
				for (int i = 0; i < cells.Length; i++)
				{
					if (cells[i] == null)
					{
						cells[i] = string.Empty;
					}
				}
			}
			m_rows.Add(cells);
		}
	}

	/// <summary>
	/// The next record's cells, or null after the last one.
	/// </summary>
	public string[] ReadRow()
	{
		if (m_rowIndex >= m_rows.Count)
		{
			return null;
		}
		return m_rows[m_rowIndex++];
	}
}
