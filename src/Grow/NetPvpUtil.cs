/*
 * Wraps the two PVP HTTP requests; each reply reaches the caller's callback only when the request
 * succeeds.
 */
using Com.Communication;
using NetWork.Layer;
using System;

namespace Grow
{
    public class NetPvpUtil
    {

        /// <summary>
        /// Hands the raw rank reply to the caller without caching it.
        /// </summary>
        public static void PullRankInfo(Action<SCGetPvpRank> onCallBack)
        {
            CSGetPvpRank msg = new CSGetPvpRank();
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_get_pvp_rank, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCGetPvpRank sc = (receiveData.kBody as SCGetPvpRank);
                    onCallBack(sc);
                }
            }, true);
        }

        /// <summary>
        /// isWin is sent as 1 or 0. The reply's updated player props are merged into the local
        /// player before onCallBack sees the reply.
        /// </summary>
        public static void RequestStartBattle(long       id, bool isWin, Action<SCPvpStartBattle> onCallBack)
        {
            CSPvpStartBattle msg = new CSPvpStartBattle();
            msg.playerUid = id;
            msg.isWin = isWin ? 1 : 0;
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_pvp_start_battle, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCPvpStartBattle sc = (receiveData.kBody as SCPvpStartBattle);
                    GrowFun.Ins.growFullPlayer.AddOrUpdateInstPlayerProps(sc.updateInstPlayerProps);
                    onCallBack(sc);
                }
            }, true);
        }

    }
}
