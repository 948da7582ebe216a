/*
 * Unity entry point that holds one GameApp and forwards every lifecycle and app event to it. It
 * keeps a static Instance for global access and a platform choice set in the inspector.
 */
using UnityEngine;

namespace MILAREL
{
	public class Main : MonoBehaviour
	{
		private GameApp app;
        public PlatformId platformId;

		public PlatformData platformData
		{
			get
			{
				// Indexes the static table by the enum's integer value, so platformDatas must keep
				// PlatformId's order, with Editor at 0.
				return PlatformData.platformDatas[(int)platformId];
			}
		}

		private static Main _Instance;
		public static Main Instance
		{
			get
			{
				return _Instance;
			}
		}

		void Awake ()
		{
			// Set before GameApp is built, so code run from app.Awake already finds Main.Instance.
			_Instance = this;
			app = new GameApp ();
			app.Awake ();

            NativeCaller.loadDeviceInfo();
		}

		void Start ()
		{
			app.Start ();
		}

		void Update ()
		{
			app.Update ();
		}

		void FixedUpdate ()
		{
			app.FixedUpdate ();
		}

		void OnApplicationQuit ()
		{
			app.Shutdown ();
		}

		void OnIOSMemoryWaring (string msg)
		{
			app.OnIOSMemoryWaring (msg);
		}

		void OnApplicationPause (bool pause)
		{
			app.OnApplicationPause (pause);
		}

		void OnApplicationFocus (bool force)
		{
			app.OnApplicationFocus (force);
		}
	}
}
