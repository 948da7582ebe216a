/*
 * String helpers for the list-like values the server keeps in text: joining lists, arrays and
 * dictionaries ("key:value" pairs) with a separator and splitting them back, and reading a
 * message field by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

public static class CommonUtil
{
	public static string CombineList<T>(List<T> list, char separator)
	{
		return string.Join(separator.ToString(), list);
	}

	/// <summary>"index:item" for each non-empty item, joined by separator (as GrowSimplePlayer.tianji_hero_arrays reads them back).</summary>
	public static string CombineArray(string[] array, char separator)
	{
		List<string> parts = new List<string>();
		for (int i = 0; i < array.Length; i++)
			if (!string.IsNullOrEmpty(array[i]))
				parts.Add(i + ":" + array[i]);
		return string.Join(separator.ToString(), parts);
	}

	/// <summary>"key:value" pairs joined by separator, as GrowSimplePlayer reads them back.</summary>
	public static string CombineDict<V>(Dictionary<string, V> dict, char separator)
	{
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, V> kv in dict)
		{
			if (sb.Length > 0)
				sb.Append(separator);
			sb.Append(kv.Key).Append(':').Append(kv.Value);
		}
		return sb.ToString();
	}

	/// <summary>The parts of s (none for a null or empty s).</summary>
	public static string[] GetSplitString(string s, char separator, StringSplitOptions options = StringSplitOptions.None)
	{
		return GetSplitString(s, new char[] { separator }, options);
	}

	public static string[] GetSplitString(string s, char[] separators, StringSplitOptions options)
	{
		return string.IsNullOrEmpty(s) ? new string[0] : s.Split(separators, options);
	}

	public static List<int> GetIntSplitString(string s, char separator, StringSplitOptions options)
	{
		List<int> list = new List<int>();
		foreach (string part in GetSplitString(s, separator, options))
			list.Add(int.Parse(part));
		return list;
	}

	/// <summary>The number in obj's property or field called name (int or long, e.g. a rank column), 0 when it has none.</summary>
	public static long GetRefVal(object obj, string name)
	{
		PropertyInfo p = obj.GetType().GetProperty(name);
		if (p != null)
			return Convert.ToInt64(p.GetValue(obj, null));
		FieldInfo f = obj.GetType().GetField(name);
		return f != null ? Convert.ToInt64(f.GetValue(obj)) : 0;
	}
}
