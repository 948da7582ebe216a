/*
 * An ordered run of guide steps built from one unit table row. Ready starts the first step. Each
 * StepDone checks the finished step, clears it and readies the next one, and after the last step
 * it calls OnUnitDone. OrderUpdate passes ticks only to the current step. The virtual hooks report
 * progress to GuideExeUnitManager.
 */
using System.Collections.Generic;
using System;

namespace  MILAREL.UI
{
/// <summary>
/// 引导大步骤，可以包含多个小步骤 -- 关键步骤
/// </summary>
public class GuideExeUnit
{
    //引导关键步骤列表
    protected List<GuideExeStep> guideSteps = new List<GuideExeStep>();
    public GuideExeStep currentStep;

    // 属性
    public int stepCount
    {
        get
        {
            return guideSteps.Count;
        }
    }

    public int currentIndex
    {
        get;
        private set;
    }

    //策划配置表里的数据
    public DictGuideUnit.Model modelData;

    // 身份ID -- 可以唯一确定当前这个关键步骤data
    public long guid;

    /// <summary>
    /// Steps are built in the order of guide_steps. An ID with no table row makes step Init throw.
    /// </summary>
    public void Init(DictGuideUnit.Model data,int defaultExGroupId = 0)
    {
        // 保存模型数据
        this.modelData = data;
        // 系统分配唯一的身份ID
        guid = CacheData.GetUniquedId;

        // 初始化执行步骤
        foreach (var stepIndex in data.guide_steps)
        {
            GuideExeStep step = new GuideExeStep();
            step.Init(this, stepIndex);
            this.guideSteps.Add(step);
        }
    }

    //开始执行
    public virtual void Ready()
    {
        currentIndex = 0;
        // With no steps this indexing throws. The manager only calls Ready after DetectCondition,
        // which returns false for an empty list.
        currentStep = this.guideSteps[currentIndex];
        currentStep.Ready();
    }

    /// <summary>
    /// Throws unless the reported step is the current one. For example, with three steps, finishing
    /// index 2 calls OnUnitDone instead of advancing.
    /// </summary>
    internal void StepDone(GuideExeStep step)
    {
        if (step != currentStep)
        {
            throw new System.ExecutionEngineException("current exeStep index error\ncurrent step:"+currentStep.modelData.guide_step_id+" done step:"+step.modelData.guide_step_id);
        }
        OnStepDone(currentStep);
        currentStep.Clear();
        currentStep = null;
        if (currentIndex < guideSteps.Count - 1)
        {
            currentIndex++;
            currentStep = guideSteps[currentIndex];
            currentStep.Ready();
        }
        else
        {
            OnUnitDone(this);
        }
    }


    public virtual void OnStepDone(GuideExeStep doneStep)
    {
        StageMainManager.Instance.guideExeUnitManager.CompleteStep(doneStep);
        // A key step also marks the unit, and its equip_unit_ids, as shown and reports them done.
        if (modelData.key_steps.Contains(doneStep.modelData.guide_step_id))
        {
            StageMainManager.Instance.guideExeUnitManager.CompleteKeyOrder(doneStep);
        }
    }

    public virtual void OnUnitDone(GuideExeUnit engineExeGroup)
    {
        StageMainManager.Instance.guideExeUnitManager.CompleteUnit(this);
    }

    /// <summary>
    /// Only the first step's conditions decide whether the unit can start.
    /// </summary>
    internal bool DetectCondition()
    {
        if (guideSteps.Count <= 0)
        {
            return false;
        }
        return guideSteps[0].CheckCondition();
    }


    public void Clear()
    {
        if (currentStep != null)
        {
            currentStep.Clear();
        }
    }

    public virtual void OrderUpdate()
    {
        if (this.currentStep != null)
        {
            this.currentStep.OrderUpdate();
        }
    }
}
}
