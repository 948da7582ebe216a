/*
 * Serializable trigger record: type, sub-type and a list of "key:value" parameter strings, with
 * accessors by list position.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ExeTriggerData : DataBase
{
    public string type;
    public string sub_type;
    public List<string> param;

    /// <summary>
    /// Returns the text after the first ':', so "id:7" gives "7". A null list or an index past the
    /// end gives an empty string.
    /// </summary>
    public string GetTriParamByIndex(int _index)
    {
        if (param != null && param.Count > _index)
        {
            string[] str = param[_index].Split(':');
            return str[1];
        }
        else
            return string.Empty;
    }

    /// <summary>
    /// An index beyond the list appends rather than writing at that position.
    /// </summary>
    public void SetTriggerParamByIndex(int _index, string _param)
    {
        if (param != null)
        {
            if (param.Count > _index)
                param[_index] = _param;
            else
                param.Add(_param);

        }
        else
        {
            param = new List<string>();
            param.Add(_param);
        }
    }
}
