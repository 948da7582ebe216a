/*
 * One small guide step. Init loads its table row and builds its conditions and its single action
 * through factories. Ready, and later OrderUpdate, moves the state from UnCondition to Update once
 * every condition passes, and then starts the action. In Update each tick is passed on to the
 * action. The action's callback, ActionDone, marks the step Finished and reports to the owning
 * GuideExeUnit, which advances to the next step.
 */
using System;
using System.Collections.Generic;

namespace MILAREL.UI
{
[System.Serializable]
public class GuideExeStep
{
    public enum GuideStepState
    {
        None = 0,
        UnCondition = 1,//初始状态，条件不满足
        Update = 2,//引导动作准备条件完成并开始执行
        Finished = 3//引导动作执行完成
    }

    public List<GuideExeCondition> conditions = new List<GuideExeCondition>();
    // 本小步骤的引导动作
    public EngineExeAction action;
    //本小步骤的模型数据
    public DictGuideStep.Model modelData;
    //本小步骤状态
    public GuideStepState state;

    //小步骤的执行者--关键步骤
    public GuideExeUnit owner { get; protected set; }
    // 身份ID
    public long guid { get; protected set; }

    /// <summary>
    /// Throws if the step ID has no table row. Conditions are created from the string form of
    /// condition_type. ActionDone is given to the action as its completion callback.
    /// </summary>
    public void Init(GuideExeUnit unit,int stepID)
    {
        // 获取模型数据
        this.modelData = DictDataManager.Instance.dictGuideStep.GetModel(stepID);
        if (modelData == null)
        {
            throw new System.Exception("麻烦策划检查一下大步骤"+unit.modelData.guide_unit_id+"中填写的小步骤ID是不是未在表中填写:"+stepID);
        }
        // 获取当前小步骤的身份ID
        guid = CacheData.GetUniquedId;
        // 我们需要设置当前小步骤属于哪个步骤组
        owner = unit;

        foreach (var conditionId in modelData.conditions)
        {
            var cmodel = DictDataManager.Instance.dictGuideCondition.GetModel(conditionId);
            GuideExeCondition condition = GuideExeConditionFactory.CreateCondition(cmodel.condition_type.ToString());
            condition.Init(this,cmodel);
            conditions.Add(condition);
        }
        this.action = ActionFactory.GetAction(modelData.action_type, modelData.action_sub_type);
        this.action.Init(this, modelData,ActionDone);
    }

    public string desc
    {
        get
        {
            return "unit id:" + owner.modelData.guide_unit_id + " exe step ready ID:" + modelData.guide_step_id  + " condtion:" + conditionDesc + " action:" +modelData.desc;
        }
    }

    /// <summary>
    /// Builds text with a trailing comma, e.g. "condition:a,b,".
    /// </summary>
    public System.Text.StringBuilder conditionDesc
    {
        get
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("condition:");
            foreach (var item in conditions)
            {
                sb.Append(item.modelData.desc + ",");
            }
            return sb;
        }
    }

    //检测本小步骤的所有条件 是否满足
    public bool CheckCondition()
    {
        // Every condition must pass, and the check stops at the first failure. An empty list
        // returns true, so a step with no conditions starts as soon as Ready runs.
        for (int i = 0; i < this.conditions.Count ; i++)
        {
            var res = conditions[i].CheckCondition();
            if (res == false)
            {
                if (StageMainManager.Instance.guideExeUnitManager.checkDebug)
                {
                    UnityEngine.Debug.Log("step:" + modelData.guide_step_id + " condition not support:"+conditions[i].modelData.desc);
                }
                return false;
            }
        }
        return true;
    }

    //开始执行当前小步骤的引导动作
    public void Ready()
    {
        // The state is set to UnCondition before the check. If the conditions fail now,
        // OrderUpdate keeps re-checking them each tick.
        state = GuideExeStep.GuideStepState.UnCondition;
        if (CheckCondition())
        {
            state = GuideExeStep.GuideStepState.Update;
            action.ActionStart(null);
        }
    }
    //--------GuideExeUnit 调用---------------
    public void Clear()
    {
        this.state = GuideExeStep.GuideStepState.None;
    }

    /// <summary>
    /// None and Finished do nothing here. A cleared step stays idle until Ready is called again.
    /// </summary>
    public void OrderUpdate()
    {
        switch (state)
        {
            case GuideExeStep.GuideStepState.UnCondition:
                //状态迁移
                if (CheckCondition())
                {
                    state = GuideExeStep.GuideStepState.Update;
                    action.ActionStart(null);
                }
                break;
            case GuideExeStep.GuideStepState.Update:
                // 小步骤里面开始依次执行引导动作列表里面的动作
                if (StageMainManager.Instance.guideExeUnitManager.checkDebug)
                {
                    UnityEngine.Debug.Log("step:"+modelData.guide_step_id+" update action:" + action.desc);
                }
                action.OrderUpdate();
                break;
            case GuideExeStep.GuideStepState.Finished:
                break;
            default:

                break;
        }
        
    }

    //小步骤被切换
    public void ActionDone()
    {
        // Finished is set before StepDone, which then calls Clear to reset this step to None.
        state = GuideExeStep.GuideStepState.Finished;
        owner.StepDone(this);
    }
}
}
