/*
 * Engine trigger; GetViewActor returns null for any role id.
 */
using UnityEngine;

public class EngineExeTrigger : BaseTrigger
{
    public EngineExeStep owner { get; protected set; }
    public ExeTriggerData modelData;

    public View.ViewHero GetViewActor(int roleId)
    {
        return null;
    }
}
