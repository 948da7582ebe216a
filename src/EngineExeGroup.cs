/*
 * Runs an ordered list of steps one at a time. Ready starts at the first step. StepDone checks
 * that the finished step is the current one, tells the owning unit, clears it and readies the
 * next. After the last step it reports the group done to the unit. OrderUpdate forwards ticks to
 * the current step only.
 */
using System;
using System.Collections.Generic;

public class EngineExeGroup
{
    protected List<EngineExeStep> steps = new List<EngineExeStep>();
    public EngineExeStep currentStep;
    protected int currentIndex;

    public EngineExeGroup(EngineExeUnit unit, int groupID)
    {
        this.unit = unit;
        this.groupID = groupID;
    }

    public int groupID { get; protected set; }

    public EngineExeUnit unit { get; private set; }

    public void AddEngineExeStep(EngineExeStep step)
    {
        this.steps.Add(step);
    }

    /// <summary>
    /// Linear scan over the steps; returns the first step whose modelData.id matches, or null.
    /// </summary>
    public EngineExeStep GetStepById(int id)
    {
        foreach (var step in steps)
        {
            if (step.modelData.id == id)
                return step;
        }
        return null;
    }

    /// <summary>
    /// Needs at least one added step, or steps[0] throws.
    /// </summary>
    public void Ready()
    {
        currentIndex = 0;
        currentStep = steps[currentIndex];
        currentStep.Ready();
    }

    /// <summary>
    /// With three steps, finishing index 2 clears the step, leaves currentStep null and calls
    /// unit.OnGroupDone instead of advancing.
    /// </summary>
    public void StepDone(EngineExeStep step)
    {
        if (step != currentStep)
            throw new System.ExecutionEngineException("current exeStep index error\ncurrent step:"
                + currentStep.modelData.name + " done step:" + step.modelData.name);

        unit.OnStepDone(currentStep);
        currentStep.Clear();
        currentStep = null;
        if (currentIndex < steps.Count - 1)
        {
            currentIndex++;
            currentStep = steps[currentIndex];
            currentStep.Ready();
        }
        else
            unit.OnGroupDone(this);
    }

    public void Clear()
    {
        if (currentStep != null)
            currentStep.Clear();
        currentStep = null;
    }
    public void OrderUpdate()
    {
        if (currentStep != null)
            currentStep.OrderUpdate();
    }
}
