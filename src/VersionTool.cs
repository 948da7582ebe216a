/*
 * Version and web settings of this client build: the app and function versions sent with the
 * version check (20004), and the notice and help pages opened in the notice box. The pages live on
 * the game server's machine (the server stand-in at 127.0.0.1:10008), never elsewhere.
 */
public static class VersionTool
{
	/// <summary>Version of the installed app; the server answers update_app / select_update_app when it is too old.</summary>
	public static int appVersion = 1;

	/// <summary>Version of the game functions (data and rules) this build carries.</summary>
	public static int funVersion = 1;

	/// <summary>Notice page shown on the login page, from the settings page and by the guide.</summary>
	public static string gonggaoUrl = "http://127.0.0.1:10008/xzxdweb/gonggao.html";

	/// <summary>Help page opened from the settings page.</summary>
	public static string helpUrl = "http://127.0.0.1:10008/xzxdweb/help.html";
}
