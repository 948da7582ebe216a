/*
 * Serializable step record linking a trigger id, an action id and a group.
 */
using System;

[Serializable]
public class ExecStepData : DataBase
{
    public int trig_id;
    public int act_id;
    public int group;
    public string name;
}
