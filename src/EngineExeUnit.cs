/*
 * Holds the step groups of one execution unit, keyed by group id, and runs one current group at a
 * time. Ready selects the default group if present and readies it. RequestExChangeGroup only
 * records a target id; the switch happens on the next OrderUpdate. That call clears the old group
 * and readies the new one instead of ticking.
 */
using System.Collections.Generic;

public class EngineExeUnit
{
    protected Dictionary<int, EngineExeGroup> groups = new Dictionary<int, EngineExeGroup>();
    protected int requestExGroupId = -1;
    public EngineExeGroup currentStepGroup = null;
    public ExecUnitData modelData;
    public long guid;
    private int defaultExGroupId;

    /// <summary>
    /// If no group exists under defaultExGroupId, currentStepGroup keeps its previous value and, if
    /// non-null, is readied again.
    /// </summary>
    public virtual void Ready()
    {
        requestExGroupId = -1;
        if (groups.ContainsKey(defaultExGroupId))
            currentStepGroup = groups[defaultExGroupId];
        if (currentStepGroup != null)
            currentStepGroup.Ready();
    }

    public void ForceCurrentStep()
    {
        if (currentStepGroup == null)
            return;
        if (currentStepGroup.currentStep == null)
            return;
        currentStepGroup.currentStep.ForceAction();
    }

    public virtual void OnStepDone(EngineExeStep currentStep) { }

    public virtual void OnGroupDone(EngineExeGroup engineExeGroup) { }

    public virtual void RequestExChangeGroup(int groupID)
    {
        requestExGroupId = groupID;
    }

    public void Clear()
    {
        if (currentStepGroup != null)
            currentStepGroup.Clear();
        currentStepGroup = null;
    }

    public virtual void OrderUpdate()
    {
        // A pending request takes priority for this tick and is reset to -1 before switching, so
        // it is applied once.
        if (requestExGroupId >= 0)
        {
            var requestExGroupIdTemp = requestExGroupId;
            requestExGroupId = -1;
            if (currentStepGroup != null)
                currentStepGroup.Clear();
            // If the id is missing, an error is logged and the previous, already cleared group
            // stays current and is readied again.
            if (groups.ContainsKey(requestExGroupIdTemp))
                currentStepGroup = groups[requestExGroupIdTemp];
            else
                MILARELDebug.Error("UnitID:" + modelData.id + "Error EngineExeUnit! Not Find group ID:" + requestExGroupIdTemp + " please correct!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            if (currentStepGroup == null)
                MILARELDebug.Error("currentStepGroup==null!");
            else
                currentStepGroup.Ready();
        }
        else if (currentStepGroup != null)
            currentStepGroup.OrderUpdate();
    }
}
