/*
 * Posts game messages to one server address. Send queues a request and a worker posts the queued requests one
 * after another, in the order they were sent, so the server applies the client's syncs in order. Tick, called on
 * the game thread, hands each finished request's reply or failure to its callback. While a request sent with
 * showMask is out, the NetMask part is shown over the pages (for a manager built with useMask).
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using MILAREL.UI;

namespace NetWork.Layer
{
	public class HTTPManager
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

		readonly bool useMask;
		readonly object sync = new object();
		readonly Queue<HttpHandler> finished = new Queue<HttpHandler>();
		string serverUrl;
		Task tail = Task.CompletedTask;
		int outCount;
		int maskCount;
		UnityEngine.GameObject maskPage;
		bool closed;
		/// <summary>Session keys of this manager's requests (a robot's own); null: PacketBundle's.</summary>
		public string accountKey, playerKey;

		/// <summary>
		/// useMask: masked requests of this manager show the NetMask part (false for chat, which runs in the background).
		/// </summary>
		public HTTPManager(bool useMask)
		{
			this.useMask = useMask;
		}

		/// <summary>True from Send until the callback of every sent request has run.</summary>
		public bool sending
		{
			get
			{
				lock (sync)
				{
					return outCount > 0;
				}
			}
		}

		public void SetServerUrl(string url, string relativeUrl)
		{
			serverUrl = url + relativeUrl;
		}

		/// <summary>
		/// Queues a request; false (and no callback) when no address is set or the manager was closed.
		/// </summary>
		public bool Send(int msgId, ProtoBuf.IExtensible body, bool showMask, Action<Packet, bool> callback)
		{
			if (closed || string.IsNullOrEmpty(serverUrl))
			{
				return false;
			}
			HttpHandler handler = new HttpHandler(msgId, body, showMask && useMask, callback, accountKey, playerKey);
			string url = serverUrl;
			lock (sync)
			{
				outCount++;
				tail = tail.ContinueWith(t =>
				{
					handler.Run(client, url);
					lock (sync)
					{
						finished.Enqueue(handler);
					}
				}, TaskScheduler.Default);
			}
			if (handler.showMask && maskCount++ == 0)
			{
				maskPage = UIBoxManager.Instance.Create("ui/component/NetMask", UIBoxManager.Instance.transform);
			}
			return true;
		}

		/// <summary>Runs the callbacks of the requests finished since the last Tick.</summary>
		public void Tick()
		{
			while (!closed)
			{
				HttpHandler handler;
				lock (sync)
				{
					if (finished.Count == 0)
					{
						break;
					}
					handler = finished.Dequeue();
					outCount--;
				}
				if (handler.showMask)
				{
					CloseMask();
				}
				handler.Finish();
			}
		}

		/// <summary>
		/// Drops every outstanding callback; later Sends are refused. The mask page is only forgotten: Close comes with
		/// the release of the whole page stack (StageMgr.ReturnLogin).
		/// </summary>
		public void Close()
		{
			closed = true;
			lock (sync)
			{
				finished.Clear();
				outCount = 0;
			}
			maskCount = 0;
			maskPage = null;
		}

		void CloseMask()
		{
			if (--maskCount > 0)
			{
				return;
			}
			maskCount = 0;
			if (maskPage != null)
			{
				UnityEngine.Object.Destroy(maskPage);
				maskPage = null;
			}
		}
	}
}
