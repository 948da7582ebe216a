/*
 * Fetches other players' profiles and caches them in GrowFun.Ins.players, keyed by player id.
 * GetOtherPlayerInfo serves from that cache when it can, ForceGetOtherPlayerInfo always asks the
 * server and replaces the entry, and PopOtherPlayerInfoPage opens the profile page once the data
 * is present.
 */
using Com.Communication;
using NetWork.Layer;
using MILAREL.UI;
using System;

namespace Grow
{
    public class NetPullOtherPlayerUtil
    {

        public static void ForceGetOtherPlayerInfo(long pid, Action<long> onCallBack)
        {
            // A request for the local player's own id is logged and dropped; the callback never
            // runs.
            if (pid == GrowFun.Ins.selfPid)
            {
                MILARELDebug.Error("拉取自己数据");
                return;
            }

            CSGetOtherPlayerData msg = new CSGetOtherPlayerData();
            msg.playerid = pid.ToString();
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_get_other_player_data, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCGetOtherPlayerData sc = (receiveData.kBody as SCGetOtherPlayerData);
                    // A new GrowFullPlayer replaces any cached entry, keyed by the id in the
                    // reply.
                    GrowFun.Ins.players[sc.instPlayer.id] = new GrowFullPlayer();
                    GrowFun.Ins.players[sc.instPlayer.id].InitOtherInistData(sc);
                    onCallBack(sc.instPlayer.id);
                }
            }, true);
        }
        public static void GetOtherPlayerInfo(long pid, Action<long> onCallBack)
        {
            if (pid == GrowFun.Ins.selfPid)
            {
                MILARELDebug.Error("拉取自己数据");
                return;
            }
            // A cache hit answers at once with no request, so the data can be stale; use the
            // forced version to refresh.
            if (GrowFun.Ins.players.ContainsKey(pid))
            {
                onCallBack(pid);
                return;
            }
            ForceGetOtherPlayerInfo(pid, onCallBack);
        }

        public static void PopOtherPlayerInfoPage(long pid)
        {
            // The page receives the id in a "pid=" argument string.
            GetOtherPlayerInfo(pid, (obj) => { UIPageManager.Instance.OpenPage("PlayerInfoPage", "pid=" + pid); });
        }


    }
}
