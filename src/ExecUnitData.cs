/*
 * Serializable unit record listing its step ids and bind ids.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ExecUnitData : DataBase
{
    public string name;
    public List<int> exe_step_id = new List<int>();
    public List<int> bind_id = new List<int>();
}
