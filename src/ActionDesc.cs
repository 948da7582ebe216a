/*
 * Describes one action kind: its type, sub-type and display name, a declared parameter count, and
 * up to ten parameter name and description pairs. GetActParamNameByIndex reads the ten name fields
 * as a zero-based list.
 */
using System.Collections.Generic;

public class ActionDesc : DataBase
{
    public string act_name;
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
    public string param_name6;
    public string param_desc6;
    public string param_name7;
    public string param_desc7;
    public string param_name8;
    public string param_desc8;
    public string param_name9;
    public string param_desc9;
    public string param_name10;
    public string param_desc10;

    /// <summary>
    /// The index is zero-based, so 0 returns param_name1 and 9 returns param_name10. Any index
    /// outside 0..9 makes the List indexer throw. param_num is not checked.
    /// </summary>
    public string GetActParamNameByIndex(int _index)
    {
        List<string> tempList = new List<string>();
        tempList.Add(param_name1);
        tempList.Add(param_name2);
        tempList.Add(param_name3);
        tempList.Add(param_name4);
        tempList.Add(param_name5);
        tempList.Add(param_name6);
        tempList.Add(param_name7);
        tempList.Add(param_name8);
        tempList.Add(param_name9);
        tempList.Add(param_name10);
        return tempList[_index];
    }
}
