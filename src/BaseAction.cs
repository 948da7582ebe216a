/*
 * Base for guide and engine actions. Init fills vals from "key:value" strings. ActionStart runs
 * the action once and either finishes it at once or leaves it pending. OrderUpdate then polls a
 * pending action each tick until OnOrderUpdate reports completion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseAction
{
    public Void_Void actionStartCB;
    protected Dictionary<string, string> vals = new Dictionary<string, string>();


    /// <summary>
    /// Empty pieces are dropped, so "time:2" stores vals["time"]="2". A repeated key keeps its last
    /// value, and "a:" or "a:b:c" is logged and skipped.
    /// </summary>
    public void Init(List<string> actionVals)
    {
        foreach (var item in actionVals)
        {
            string[] p = CommonUtil.GetSplitString(item, ':', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 2)
            {
                vals[p[0]] = p[1];
                continue;
            }
            MILARELDebug.LogWarning("error! bad syntax param = " + item);
        }
    }

    public void OrderUpdate()
    {
        if (OnOrderUpdate())
        {
            ActionDone();
        }
    }

    protected virtual bool OnOrderUpdate()
    {
        return false;
    }

    protected virtual bool OnActionStart(BaseTrigger trigger)
    {
        return true;
    }

    protected virtual void ActionDone()
    {
    }

    /// <summary>
    /// The start callback runs at most once because it is cleared after use. When OnActionStart
    /// returns false, completion is left to later OrderUpdate calls.
    /// </summary>
    public void ActionStart(BaseTrigger trigger)
    {
        if (actionStartCB != null)
        {
            actionStartCB();
            actionStartCB = null;
        }
        if (OnActionStart(trigger))
        {
            ActionDone();
        }
        else { }
    }
}
