/*
 * The game's connection to its server: one HTTPManager aimed at the address of the running platform
 * (MILAREL.PlatformData). SendHttp queues a message; NetTick, called every fixed frame by GameApp, runs the
 * callbacks of the replies that have come in.
 */
using System;
using MILAREL;
using NetWork.Layer;

public class NetManager
{
	static NetManager instance;

	public static NetManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NetManager();
			}
			return instance;
		}
	}

	public HTTPManager httpManager;

	NetManager()
	{
		PlatformData platformData = Main.Instance != null ? Main.Instance.platformData : PlatformData.platformDatas[(int)PlatformId.Editor];
		httpManager = new HTTPManager(true);
		httpManager.SetServerUrl(platformData.serverUrl, platformData.relativeUrl);
	}

	/// <summary>Drops the connection; replies still on their way are not delivered.</summary>
	public static void Release()
	{
		if (instance != null)
		{
			instance.httpManager.Close();
			instance = null;
		}
	}

	/// <summary>
	/// Sends msgId (OpDefine value) with body; callback gets (reply, true) or (ErrorMessage packet, false) on the
	/// game thread. showMask puts up the NetMask page while the request is out. False if it could not be sent.
	/// </summary>
	public bool SendHttp(int msgId, ProtoBuf.IExtensible body, Action<Packet, bool> callback, bool showMask = true)
	{
		return httpManager.Send(msgId, body, showMask, callback);
	}

	public void NetTick(float time)
	{
		httpManager.Tick();
	}
}
