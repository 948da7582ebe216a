/*
 * Fetches one leaderboard by type and caches the reply in GrowFun.Ins.rankInfos.
 */
using Com.Communication;
using NetWork.Layer;
using System;

namespace Grow
{
    public class NetRankUtil
    {

        public static void PullRank(string rankType,Action pull)
        {
            CSGetTopLevel msg = new CSGetTopLevel();
            msg.topLevelType = rankType;
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_get_top_level, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCGetTopLevel sc = (receiveData.kBody as SCGetTopLevel);
                    // Keyed by the type in the reply, which overwrites any earlier result for that
                    // type; pull runs only on success and only if supplied.
                    GrowFun.Ins.rankInfos[sc.topLevelType] = sc;
                    if (pull!=null)
                    {
                        pull();
                    }
                }
            }, true);
        }

    }
}
