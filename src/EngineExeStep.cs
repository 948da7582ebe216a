/// <summary>
/// Pairs one trigger with one action. Ready hands action.ActionStart to the trigger as its
/// callback, so firing the trigger starts the action. ForceAction starts the action directly.
/// ActionDone reports completion to the owning group.
/// </summary>
public class EngineExeStep
{
    public EngineExeGroup owner { get; protected set; }
    public long guid { get; protected set; }
    public EngineExeTrigger trigger;
    public EngineExeAction action;
    public ExecStepData modelData;

    public EngineExeStep()
    {
    }

    public string desc
    {
        get
        {
            return "执行单元 unit id:" + owner.unit.modelData.id
                + " exe step ready ID:" + modelData.id
                + " desc:" + modelData.name
                + " 触发条件:" + trigger.desc
                + " 执行动作:" + action.desc;
        }
    }

    public void Ready()
    {
        trigger.Ready(action.ActionStart);
    }

    /// <summary>
    /// Clearing the trigger first means a later Trigger call cannot start the action a second time.
    /// </summary>
    public void ForceAction()
    {
        trigger.Clear();
        action.ActionStart(trigger);
    }

    public void ActionDone()
    {
        owner.StepDone(this);
    }

    public void Clear()
    {
        trigger.Clear();
    }

    public void OrderUpdate()
    {
        action.OrderUpdate();
    }
}
