/*
 * Cell parsers for the data tables. Numbers use the invariant culture and an empty (or blank) cell reads as 0;
 * array cells separate their items with '|', so items may themselves hold ',' and '#'.
 */
using System.Collections.Generic;
using System.Globalization;

public static class DictTypeConvert
{
	public const char ArraySeparator = '|';

	public static int ParseInt(string val)
	{
		if (string.IsNullOrWhiteSpace(val))
		{
			return 0;
		}
		return int.Parse(val.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
	}

	public static long ParseLong(string val)
	{
		if (string.IsNullOrWhiteSpace(val))
		{
			return 0;
		}
		return long.Parse(val.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
	}

	public static double ParseDouble(string val)
	{
		if (string.IsNullOrWhiteSpace(val))
		{
			return 0;
		}
		return double.Parse(val.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static string ParseString(string val)
	{
		return val == null ? string.Empty : val;
	}

	public static List<int> ParseArrayInt(string val)
	{
		List<int> list = new List<int>();
		foreach (string item in ParseArrayString(val))
		{
			list.Add(ParseInt(item));
		}
		return list;
	}

	public static List<string> ParseArrayString(string val)
	{
		List<string> list = new List<string>();
		if (string.IsNullOrWhiteSpace(val))
		{
			return list;
		}
		list.AddRange(val.Split(ArraySeparator));
		return list;
	}
}
