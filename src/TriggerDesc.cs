/*
 * Trigger descriptor: name, description, type data, declared parameter count and five parameter
 * name/description pairs.
 */
using System.Collections.Generic;

public class TriggerDesc : DataBase
{
    public string trig_name;
    public string trig_desc;
    public string type;
    public string sub_type;
    public string type_name;
    public int param_num;
    public string param_name1;
    public string param_desc1;
    public string param_name2;
    public string param_desc2;
    public string param_name3;
    public string param_desc3;
    public string param_name4;
    public string param_desc4;
    public string param_name5;
    public string param_desc5;

    /// <summary>
    /// Zero-based: 0 returns param_name1 and 4 returns param_name5. Indexes outside 0..4 make the
    /// List indexer throw, and param_num is not checked.
    /// </summary>
    public string GetTriParamNameByIndex(int _index)
    {
        List<string> tempList = new List<string>();
        tempList.Add(param_name1);
        tempList.Add(param_name2);
        tempList.Add(param_name3);
        tempList.Add(param_name4);
        tempList.Add(param_name5);
        return tempList[_index];
    }
}
