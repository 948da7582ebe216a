/*
 * Action used by both guide steps and engine steps. Each Init overload records its owning step,
 * its done handler, type and sub_type, then passes its argument list to BaseAction.Init for
 * parsing into vals. When the action finishes, ActionDone invokes the handler once. Used directly,
 * for example from ActionFactory's default case, OnActionStart returns true, so the action
 * completes as soon as it starts.
 */
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;

public class EngineExeAction : BaseAction
{
    public delegate void StepActionDone();
    public StepActionDone actionDoneHandler;

    public string type;
    public string sub_type;

    public string desc { get { return " 类型 " + type + "  参数 " + sub_type; } }

    public GuideExeStep guideStep { get; protected set; }

    public void Init(GuideExeStep step, DictGuideStep.Model data, StepActionDone doneHandler)
    {
        this.guideStep = step;
        this.actionDoneHandler = doneHandler;
        this.type = data.action_type;
        this.sub_type = data.action_sub_type;
        this.Init(data.action_args);
    }

    public EngineExeStep engineStep { get; protected set; }

    public void Init(EngineExeStep step, ExeActionData data, StepActionDone doneHandler)
    {
        this.engineStep = step;
        this.actionDoneHandler = doneHandler;
        this.type = data.type;
        this.sub_type = data.sub_type;
        this.Init(data.param);
    }

    /// <summary>
    /// The handler is cleared before it is called, so a second ActionDone does nothing.
    /// </summary>
    protected override void ActionDone()
    {
        if (actionDoneHandler != null)
        {
            var cb = actionDoneHandler;
            actionDoneHandler = null;
            cb();
        }
    }

    /// <summary>
    /// Returns a new empty list whatever roleType is passed.
    /// </summary>
    public List<View.ViewHero> GetViewActor(int roleType)
    {
        return new List<View.ViewHero>();
    }
}
