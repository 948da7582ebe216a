/*
 * StageMgr's loader: Start once at start-up, StartLoad when a stage changes.
 */
using System;

namespace MILAREL
{
	public interface IResLoadMgr
	{
		void Start();
		/// <summary>Calls loadFinish once the stage's resources are in.</summary>
		void StartLoad(Action loadFinish);
	}
}
