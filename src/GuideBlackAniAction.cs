/*
 * Creates a mask panel of the given type and duration, then completes immediately.
 */
using MILAREL.UI;
using System.Globalization;

public class GuideBlackAniAction : EngineExeAction
{
    protected override bool OnActionStart(BaseTrigger trigger)
    {
        float time = 0;
        // Both "time" and "type" keys must exist. An empty value falls back to 0, and time is
        // parsed culture-independently.
        if (!string.IsNullOrEmpty(vals["time"]))
        {
            time = float.Parse(vals["time"], CultureInfo.InvariantCulture);
        }
        int type = 0;
        if (!string.IsNullOrEmpty(vals["type"]))
        {
            type = int.Parse(vals["type"]);
        }

        UIBoxManager.Instance.CreatMaskPanel(type, time);

        return true;
    }
}
