/// <summary>
/// Notification ids posted through NotificationCenter beside MessageID. DebugSkillInfo carries
/// the secret-realm battle log lines to the log component listening on MessageID.MijingLog.
/// </summary>
public class GameNotificationType
{
	public const int DebugSkillInfo = (int)MessageID.MijingLog;
}
