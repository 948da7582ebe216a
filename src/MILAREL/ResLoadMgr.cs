/*
 * Stage loader. Pages, sprites and sounds are loaded on demand through Resources when first used,
 * so a stage has nothing to fetch beforehand and StartLoad calls back at once.
 */
using System;

namespace MILAREL
{
	public class ResLoadMgr : IResLoadMgr
	{
		public void Start()
		{
		}

		public void StartLoad(Action loadFinish)
		{
			if (loadFinish != null)
				loadFinish();
		}
	}
}
