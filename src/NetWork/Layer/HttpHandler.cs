/*
 * One request and its outcome. Run posts it (on the worker) and keeps the reply; Finish hands the reply to the
 * callback (on the game thread). A reply with id ErrorMessage, an HTTP error or a broken connection is a failure.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Com.Communication;

namespace NetWork.Layer
{
	public class HttpHandler
	{
		public readonly int msgId;
		public readonly ProtoBuf.IExtensible body;
		public readonly bool showMask;
		readonly Action<Packet, bool> callback;
		readonly string accountKey;
		readonly string playerKey;

		public Packet reply;
		public bool success;

		/// <summary>Takes the session keys given, else those of PacketBundle as they are now.</summary>
		public HttpHandler(int msgId, ProtoBuf.IExtensible body, bool showMask, Action<Packet, bool> callback, string accountKey = null, string playerKey = null)
		{
			this.msgId = msgId;
			this.body = body;
			this.showMask = showMask;
			this.callback = callback;
			this.accountKey = accountKey ?? PacketBundle.m_sAccountLoginKey ?? string.Empty;
			this.playerKey = playerKey ?? PacketBundle.m_sPlayerKey ?? string.Empty;
		}

		public void Run(HttpClient client, string url)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
				{
					request.Content = new ByteArrayContent(Packet.Encode(msgId, body));
					request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
					request.Headers.Add(PacketBundle.AccountKeyHeader, accountKey);
					request.Headers.Add(PacketBundle.PlayerKeyHeader, playerKey);
					using (HttpResponseMessage response = client.Send(request))
					using (MemoryStream ms = new MemoryStream())
					{
						response.Content.ReadAsStream().CopyTo(ms);
						if (!response.IsSuccessStatusCode)
						{
							reply = Packet.Error("http_" + (int)response.StatusCode, response.ReasonPhrase);
							success = false;
							return;
						}
						reply = Packet.Decode(ms.ToArray());
						success = reply.nOpCode != OpDefine.ErrorMessage;
					}
				}
			}
			catch (Exception e)
			{
				reply = Packet.Error("net", e.Message);
				success = false;
			}
		}

		public void Finish()
		{
			if (callback != null)
			{
				callback(reply, success);
			}
		}
	}
}
