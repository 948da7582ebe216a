/*
 * Settings of each build platform, chiefly the game server's address. platformDatas is indexed by
 * (int)PlatformId, so it keeps PlatformId's order with Editor at 0 (Main.platformData).
 */
namespace MILAREL
{
	public class PlatformData
	{
		/// <summary>The local game server (stubs/Server): port 10008, path /xzxdweb/entry/.</summary>
		public const string localServerUrl = "http://127.0.0.1:10008/xzxdweb/entry/";

		public PlatformId platformId;
		/// <summary>Server address; requests go to serverUrl + relativeUrl.</summary>
		public string serverUrl;
		public string relativeUrl;

		public PlatformData(PlatformId platformId, string serverUrl, string relativeUrl)
		{
			this.platformId = platformId;
			this.serverUrl = serverUrl;
			this.relativeUrl = relativeUrl;
		}

		public static PlatformData[] platformDatas = new PlatformData[]
		{
			new PlatformData(PlatformId.Editor, localServerUrl, string.Empty),
			new PlatformData(PlatformId.Appstore, localServerUrl, string.Empty),
			new PlatformData(PlatformId.GooglePlay, localServerUrl, string.Empty),
			new PlatformData(PlatformId.AndroidNormal, localServerUrl, string.Empty),
		};
	}
}
