/*
 * The options string a page or sub page is opened with, "key=value&key2=value2", read back by key.
 * A missing key reads as an empty string, 0 or the given default.
 */
using System.Collections.Generic;

namespace MILAREL.UI
{
	internal class UIPageOptions
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void Parse(string options)
		{
			values.Clear();
			if (string.IsNullOrEmpty(options))
				return;
			foreach (string pair in options.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
					values[pair.Substring(0, eq)] = pair.Substring(eq + 1);
			}
		}

		public string Get(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public void Set(string key, string value)
		{
			values[key] = value;
		}

		public int GetInt(string key)
		{
			int value;
			int.TryParse(Get(key), out value);
			return value;
		}

		public long GetLong(string key)
		{
			long value;
			long.TryParse(Get(key), out value);
			return value;
		}

		public bool GetBool(string key, bool defaultValue)
		{
			bool value;
			string s = Get(key);
			if (s == "1") return true;
			if (s == "0") return false;
			return bool.TryParse(s, out value) ? value : defaultValue;
		}
	}
}
