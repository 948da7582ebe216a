/*
 * Pairs one on-hook hero record from the server with its owning player and a list of team hero
 * ids.
 */
using System.Collections.Generic;

using Com.Communication;
namespace Grow
{
	public class GrowOnHook {

        #region 公有变量

        public PBInstOnHookHero instOnHook;
		public GrowFullPlayer fullPlayer{
			get;
			private set;
		}

        /// <summary>
        /// 队伍英雄
        /// </summary>
        public List<string> heros = new List<string>();
        #endregion

        public GrowOnHook(GrowFullPlayer parentPlayer, PBInstOnHookHero io)
		{
			fullPlayer = parentPlayer;
			instOnHook = io;
		}
		
		/// <summary>
		/// It has no access modifier, so it is private and can only be called from inside this
		/// class.
		/// </summary>
		void Update(PBInstOnHookHero io)
		{
			instOnHook = io;
		}
	}
}
