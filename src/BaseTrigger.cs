/*
 * Base for step triggers. Init parses "key:value" strings into vals and silently skips malformed
 * ones. Ready stores the callback to run when the trigger fires. Trigger marks the flag and hands
 * the trigger to that callback once.
 */
using System;
using System.Collections.Generic;

public class BaseTrigger
{
    public string desc;
    public delegate void OnTrigger(BaseTrigger trigger);

    protected OnTrigger OnPostTrigger;
    protected bool triggered;
    public Dictionary<string, string> vals = new Dictionary<string, string>();

    public void Init(List<string> triggerValsParams)
    {
        foreach (string item in triggerValsParams)
        {
            string[] param = CommonUtil.GetSplitString(item, ':', StringSplitOptions.RemoveEmptyEntries);

            if (param.Length != 2) { continue; }
            vals[param[0]] = param[1];
        }
    }
    public bool Triggered { get { return triggered; } }
    public virtual void Ready(OnTrigger triggerFun)
    {
        OnPostTrigger = triggerFun;
    }

    /// <summary>
    /// The callback is cleared before it is invoked, so it fires at most once per Ready call, even
    /// if the callback calls Trigger again.
    /// </summary>
    public virtual void Trigger()
    {
        triggered = true;
        if (OnPostTrigger != null)
        {
            var cb = OnPostTrigger;
            OnPostTrigger = null;
            cb(this);
        }
    }

    /// <summary>
    /// Only the callback is dropped; the triggered flag keeps its value.
    /// </summary>
    public virtual void Clear()
    {
        OnPostTrigger = null;
    }

    public override string ToString()
    {
        return desc;
    }
}
