// Stands in for the game server (xzxdweb entry): HTTP on 127.0.0.1, the client's protobuf messages, state in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Com.Communication;
using NetWork.Layer;

namespace GameServerStub
{
	/// <summary>
	/// Thrown by a handler to refuse a request; the client gets ErrorMessage{code, msg} (its failure path).
	/// </summary>
	public class ServerError : Exception
	{
		public readonly string code;

		public ServerError(string code, string msg) : base(msg)
		{
			this.code = code;
		}
	}

	/// <summary>
	/// The stand-in server. Each POST to http://127.0.0.1:port/path carries a NetWork.Layer.Packet (4-byte message id
	/// + protobuf) with the session keys in the PacketBundle headers; the reply is a Packet whose id is the OpDefine
	/// value named like the reply class, or ErrorMessage (10000). Requests are handled one at a time.
	/// Use: <c>var server = new GameServer(10008, "/xzxdweb/entry/"); server.Start(); ... server.Stop();</c>
	/// </summary>
	public partial class GameServer
	{
		public readonly ServerSettings settings;
		HttpListener listener;
		ServerTables tables;
		readonly object state = new object();
		readonly Dictionary<int, Func<ServerPlayer, object, ProtoBuf.IExtensible>> handlers = new Dictionary<int, Func<ServerPlayer, object, ProtoBuf.IExtensible>>();
		static readonly Dictionary<string, int> opIds = ReadOpIds();

		public GameServer(int port, string path) : this(new ServerSettings { port = port, path = path })
		{
		}

		public GameServer(ServerSettings settings)
		{
			this.settings = settings;
			AddHandlers();
		}

		public string Url
		{
			get { return settings.Url; }
		}

		/// <summary>Loads the tables and starts listening.</summary>
		public void Start()
		{
			if (tables == null)
			{
				tables = new ServerTables(settings.dictDir);
			}
			listener = new HttpListener();
			listener.Prefixes.Add(settings.path.EndsWith("/") ? Url : Url + "/");
			listener.Start();
			Task.Run(() => Listen(listener));
		}

		public void Stop()
		{
			if (listener != null)
			{
				listener.Close();
				listener = null;
			}
		}

		async Task Listen(HttpListener current)
		{
			while (current.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await current.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Serve(context));
			}
		}

		void Serve(HttpListenerContext context)
		{
			try
			{
				byte[] replyBytes;
				using (MemoryStream ms = new MemoryStream())
				{
					context.Request.InputStream.CopyTo(ms);
					replyBytes = Answer(ms.ToArray(), context.Request.Headers[PacketBundle.AccountKeyHeader], context.Request.Headers[PacketBundle.PlayerKeyHeader]);
				}
				context.Response.ContentType = "application/octet-stream";
				context.Response.ContentLength64 = replyBytes.Length;
				context.Response.OutputStream.Write(replyBytes, 0, replyBytes.Length);
				context.Response.Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("GameServer: " + e);
				try
				{
					context.Response.StatusCode = 500;
					context.Response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>One request packet in, one reply packet out.</summary>
		public byte[] Answer(byte[] request, string accountKey, string playerKey)
		{
			ProtoBuf.IExtensible reply;
			try
			{
				Packet packet;
				try
				{
					packet = Packet.Decode(request);
				}
				catch (InvalidDataException e)
				{
					throw new ServerError("bad_packet", e.Message);
				}
				lock (state)
				{
					reply = Handle(packet.nOpCode, packet.kBody, accountKey, playerKey);
				}
			}
			catch (ServerError e)
			{
				reply = new ErrorMessage { code = e.code, msg = e.Message };
			}
			return Packet.Encode(opIds[reply.GetType().Name], reply);
		}

		ProtoBuf.IExtensible Handle(int opCode, object body, string accountKey, string playerKey)
		{
			switch (opCode)
			{
				case OpDefine.CSCheckVersion:
					return CheckVersion((CSCheckVersion)body);
				case OpDefine.CSLogin:
					return Login((CSLogin)body);
				case OpDefine.CSBeginGame:
					return BeginGame((CSBeginGame)body, accountKey);
			}
			Func<ServerPlayer, object, ProtoBuf.IExtensible> handler;
			if (!handlers.TryGetValue(opCode, out handler))
			{
				throw new ServerError("unknown_msg", "no handler for message " + opCode);
			}
			ServerPlayer player;
			if (playerKey == null || !playersByKey.TryGetValue(playerKey, out player))
			{
				throw new ServerError("no_session", "not logged in");
			}
			// The chat and tick polls are no interaction: they come on entering the hub, before 20014 asks for the time away.
			if (opCode != OpDefine.CSLastInteration && opCode != OpDefine.CSChatGet && opCode != OpDefine.CSUpdateTickData)
			{
				player.instPlayer.lastInterationTime = Now;
			}
			return handler(player, body);
		}

		/// <summary>OpDefine's constants by name, so a reply class finds its id.</summary>
		static Dictionary<string, int> ReadOpIds()
		{
			Dictionary<string, int> ids = new Dictionary<string, int>();
			foreach (FieldInfo field in typeof(OpDefine).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (field.IsLiteral && field.FieldType == typeof(int))
				{
					ids[field.Name] = (int)field.GetRawConstantValue();
				}
			}
			return ids;
		}

		/// <summary>Now as Java milliseconds (the client's time format).</summary>
		public static long Now
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		}
	}
}
