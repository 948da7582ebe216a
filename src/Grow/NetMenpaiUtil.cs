/*
 * Client helpers for menpai features. They build sync messages that change menpai membership and
 * the shiwu assignment, and they wrap the menpai boss HTTP requests. The boss calls share one
 * pattern: send through NetManager.Instance.SendHttp, and on success copy the reply into the
 * shared GrowFun.Ins.menpaiBoss state, merge any updated player props into growFullPlayer, then
 * run the caller's callback. On failure nothing is stored and the callback does not run.
 */
using Com.Communication;
using NetWork.Layer;
using System;

namespace Grow
{
    public class NetMenpaiUtil
    {

        /// <summary>
        /// Returns an unsent message, which the caller must push.
        /// </summary>
        public static CSSyncInstData ResetMenPaiData(int menpaiId)
        {
            CSSyncInstData data = new CSSyncInstData();
            if (GrowFun.Ins.growFullPlayer.growMenPai.menpaiId > 0)
            {
                // A player already in a menpai keeps 70% of gongxian and weiwang, truncated: 1000
                // becomes 700, and 15 becomes 10 because 10.5 is cast down. A player with no
                // menpai gets diwei 1 instead.
                GrowNet.SetPlayerLongPropVal(data, GrowConst.menpai_gongxian, (long)(GrowFun.Ins.growFullPlayer.growMenPai.menpai_gongxian * 0.7f));
                GrowNet.SetPlayerLongPropVal(data, GrowConst.menpai_weiwang, (long)(GrowFun.Ins.growFullPlayer.growMenPai.menpai_weiwang * 0.7f));
            }
            else
                GrowNet.SetPlayerLongPropVal(data, GrowConst.menpai_diwei, 1);

            // In both cases the shiwu id is cleared and the new menpai id is written.
            GrowNet.SetPlayerStringPropVal(data, GrowConst.menpai_shiwu_id, string.Empty);
            GrowNet.SetPlayerLongPropVal(data, GrowConst.menpai_id, menpaiId);
            return data;
        }

        public static UpdateData FreshShiwuId(string new_shiwu_id,Action<string> freshCallBack)
        {
            //退掉原来的师屋，然后更替新师屋
            string currentShiwuId = GrowFun.Ins.growFullPlayer.growMenPai.menpai_shiwu_id;
            DictMenpaiMenpaiShiwu.Model shiwu = DictDataManager.Instance.dictMenpaiMenpaiShiwu.GetModel(currentShiwuId);
            // Elapsed time is counted in xiuzhen days: the current day count minus the stored
            // shiwu start.
            long time_dire = GrowFun.Ins.growFullPlayer.growSimplePlayer.xiuzhenDays - GrowFun.Ins.growFullPlayer.growSimplePlayer.GetLongPropValByPropEnum(GrowConst.menpai_shiwu_start_time);
            UpdateData data = new UpdateData(); // 给玩家增加原有师屋的贡献值
            // The payout for the old shiwu is proportional to days held on a 365 base and
            // truncated; 73 days with num 100 gives 7300 / 365 = 20.
            data.Add(shiwu.classId, shiwu.porpId, shiwu.objId, (int)(time_dire*shiwu.num * 1.0f / 365f));

            // The reward entries form the base message, so the payout, the new shiwu id and the
            // restarted start time travel in one sync.
            CSSyncInstData msg = data.ToNetData();

            GrowNet.SetPlayerStringPropVal(msg, GrowConst.menpai_shiwu_id, new_shiwu_id);
            // Restarting the start at the current day count means the next payout counts only days
            // after this switch.
            GrowNet.SetPlayerLongPropVal(msg, GrowConst.menpai_shiwu_start_time, GrowFun.Ins.growFullPlayer.growSimplePlayer.xiuzhenDays);

            // freshCallBack runs only when the push reports success and a callback was supplied.
            GrowNet.PushSyncInstData(msg, GrowNet.CSMessageType.menpai_genghuan_shiwu_id, (obj) =>
            {
                if (obj && freshCallBack!=null)
                {
                    freshCallBack(new_shiwu_id);
                }
            }, true);
          // Returns the reward data immediately, before any server reply arrives.
          return data;

        }

        /// <summary>
        /// Fills record and self data; the rank becomes an empty string when the reply has no
        /// selfData. call is invoked without a null check.
        /// </summary>
        public static void PullCurrentBossData(System.Action call)
        {
            CSMenpaiBossGet msg = new CSMenpaiBossGet();
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_menpai_boss_get, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCMenpaiBossGet sc = (receiveData.kBody as SCMenpaiBossGet);
                    GrowFun.Ins.menpaiBoss.bossRecordData = sc.currentBossRrward;
                    GrowFun.Ins.menpaiBoss.selfData = sc.selfData;
                    GrowFun.Ins.menpaiBoss.currentRank = sc.selfData == null ? string.Empty : sc.selfData.ranknum.ToString();
                    call();
                }
            }, true);
        }


        /// <summary>
        /// Replaces the boss record and the full rank list from the reply.
        /// </summary>
        public static void PullCurrentBossRankData(System.Action call)
        {
            CSMenpaiBossRankGet msg = new CSMenpaiBossRankGet();
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_menpai_boss_rank_get, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCMenpaiBossRankGet sc = (receiveData.kBody as SCMenpaiBossRankGet);
                    GrowFun.Ins.menpaiBoss.bossRecordData = sc.currentBossRrward;
                    GrowFun.Ins.menpaiBoss.rankData = sc.customMenpaiBossRankInfos;
                    call();
                }
            }, true);
        }


        /// <summary>
        /// damage is truncated toward zero into an int, so 1234.9 is sent as 1234. The reply is
        /// read as a rank payload and replaces the record and rank list.
        /// </summary>
        public static void StartMenpaiBossBattle(double damage,System.Action call)
        {
            CSMenpaiBossRankStartBattle msg = new CSMenpaiBossRankStartBattle();
            msg.damage =(int) damage;
            msg.playerUid = GrowFun.Ins.selfPid;
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_menpai_boss_start_battle, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCMenpaiBossRankGet sc = (receiveData.kBody as SCMenpaiBossRankGet);
                    GrowFun.Ins.menpaiBoss.bossRecordData = sc.currentBossRrward;
                    GrowFun.Ins.menpaiBoss.rankData = sc.customMenpaiBossRankInfos;
                    call();
                }
            }, true);
        }


        /// <summary>
        /// Replaces selfData and merges the reply's changed player props before the callback.
        /// </summary>
        public static void ResetMenpaiBossCoolDown(System.Action call)
        {
            CSResetMenpaiBossCoolDown msg = new CSResetMenpaiBossCoolDown();
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_menpai_boss_reset_cool_down, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCResetMenpaiBossCoolDown sc = (receiveData.kBody as SCResetMenpaiBossCoolDown);
                    GrowFun.Ins.menpaiBoss.selfData = sc.selfData;
                    GrowFun.Ins.growFullPlayer.AddOrUpdateInstPlayerProps(sc.updateInstPlayerProps);
                    call();
                }
            }, true);
        }

        /// <summary>
        /// The reward id goes to the server; on success selfData and the player props are refreshed
        /// before onCallBack runs.
        /// </summary>
        public static void GetDamageReward(int damageRewardId, System.Action onCallBack)
        {
            CSGetMenpaiDamageReward msg = new CSGetMenpaiDamageReward();
            msg.damageRewardId = damageRewardId;
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_menpai_damage_reward, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCGetMenpaiDamageReward sc = (receiveData.kBody as SCGetMenpaiDamageReward);
                    GrowFun.Ins.menpaiBoss.selfData = sc.selfData;
                    GrowFun.Ins.growFullPlayer.AddOrUpdateInstPlayerProps(sc.updateInstPlayerProps);
                    onCallBack();
                }
            }, true);
        }

        /// <summary>
        /// Same refresh of selfData and player props as the other paid actions, then call.
        /// </summary>
        public static void BuyBattleNum(System.Action call)
        {
            CSBuyMenpaiBossCount msg = new CSBuyMenpaiBossCount();
            NetManager.Instance.SendHttp(ProtocalId.Web.Send_menpai_boss_buy_battle_count, msg, (receiveData, bSuccess) =>
            {
                if (bSuccess)
                {
                    SCBuyMenpaiBossCount sc = (receiveData.kBody as SCBuyMenpaiBossCount);
                    GrowFun.Ins.menpaiBoss.selfData = sc.selfData;
                    GrowFun.Ins.growFullPlayer.AddOrUpdateInstPlayerProps(sc.updateInstPlayerProps);
                    call();
                }
            }, true);
        }
    }
}
