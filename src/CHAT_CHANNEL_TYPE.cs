/// <summary>
/// Chat channels, numbered like the tabs of the chat panel (ChatCtrl): world, union, private, sect.
/// </summary>
public enum CHAT_CHANNEL_TYPE
{
	WORLD = 0,
	UNION = 1,
	PRIVATE = 2,
	MENPAI = 3,
}
