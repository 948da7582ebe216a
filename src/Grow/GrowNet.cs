/*
 * Builds and sends player-state sync requests and merges the replies into the shared GrowFun.Ins
 * state. The static helpers copy a player prop or hero with ProtoBuf deep clones, change the copy
 * and add it to a CSSyncInstData, so the cached data stays as it was until the server answers.
 * PushSyncInstData stamps the message, sends it as request 20012 and, on success, applies the
 * reply, posts notification 999 and checks module unlocks against the level from before the send.
 * AddHeroExp and AddNextChapterID work out level and chapter progress from the dictionary tables.
 * PullNetTick follows the same reply path for tick data.
 */
using System.Collections.Generic;
namespace Grow
{
    public class GrowNet
    {
        /// <summary>
        /// Members take implicit values counting up from 0, and PushSyncInstData sends the value as
        /// an int, so inserting or reordering a member changes the number sent for every member
        /// after it; only Normal is pinned, to 81.
        /// </summary>
        public enum CSMessageType
        {
            active_chenghao_id = 0,
            equip_chenghao_id,
         
            shop_shuaxin_items ,
            keji_kaoshi_shuaxin_wenti,
            menpai_genghuan_shiwu_id,
            hero_star_up,
            hero_summon_hero,
            one_key_equip_equips,
            dongfu_kaishi_do,
            dongfu_kaishi_canwu,
            dongfu_jieshu_biguan,
            skill_pos_change,
            skill_level_up,
            one_key_drop_equips,
            hero_level_up,
            fenpai_shuxing_dian,
            mail_read,
            mail_delete,
            mail_lingqu,
            login_select_first_hero,
            send_girl_flower,
            exchange_normal_chapter,
            hero_drop_equip,
            equip_insert_baoshi,
            equip_star_up,
            equip_drop_baoshi,
            equip_rertun_source,
            cost_hero,
            cost_good,
            cost_girl,
            cost_equip,
            equip_val_random_equip,
            equip_val_build_equip,
            cba_build_equip,
            eat_main_hero_exp,
            eat_ohter_hero_exp,
            dongfu_jingjie_tupo,

            baoshi_hecheng,
            baoxiang_box_open,

            saodang_tianyuan_copy,
            tianyuan_copy_battle,
            reset_tianyuan_copy_count,
          
            saodang_pata_diff_copy,
            pata_diff_copy_battle,
            reset_pata_diff_copy_count,

            shilian_copy_battle,
            reset_shilian_copy_order_count,
            reset_shilian_copy_count,
            saodang_shilian_copy,

           
            hero_copy_select,
            hero_copy_random_six,
            hero_copy_battle,

            girl_copy_battle,
            reset_girl_copy_count,

            saodang_normal_boss,
            reset_normal_boss_count,

            zhaomu,
            get_task_reward,
            get_sign_reward,
            buy_shop_item,
            cost_equip_qulity_coin,

            register_new_player,
            formation_exchange,
            baoxiang_box_select_one,
            buy_ruby,
            worldboss_buy_count,
            worldboss_battle,

            tianji_boss_battle ,
            tianji_boss_reset ,
            keji_kaoshi_dati ,
            player_yueli_dengji_tisheng,
            Menpai_menpaishiwu_do,
            Menpai_tuichu_menpai,
            Menpai_jiaru_menpai,
            Menpai_dongmenfuli_lingqu,
            Menpai_diwei_tisheng,
            Ruby_Buy_Coin,
            Dongfu_Rumeng,
            Girl_Shuang_Xiu,
            reset_shuxing_dian,
            quanbu_baoshi_hecheng,
            Normal = 81,
        }

        static NetWork.Layer.HttpHandler ne;

        /// <summary>
        /// When no player is passed, the shared GrowFun.Ins player is used, and the prop is looked
        /// up by its string key.
        /// </summary>
        public static void AddPlayerPropCount(Com.Communication.CSSyncInstData csmsg, string propEnum, long count, GrowFullPlayer player = null)
        {
            GrowPlayerProp prop = (player ?? GrowFun.Ins.growFullPlayer).instPlayerProps[propEnum];
            Com.Communication.PBInstPlayerProp newProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
            // A positive count adds to dailyAddCount. A count of zero or below goes to the else
            // branch and is added unchanged to dailyDesCount, so a count of -5 lowers it by 5.
            if (count > 0)
            {
                newProp.dailyAddCount += count;
            }else
            {
                newProp.dailyDesCount += count; 
            }
            // Every count, whatever its sign, is added to the total, daily and monthly counters of
            // the clone.
            newProp.totalCount += count;
            newProp.dayliCount += count;
            newProp.monthCount += count;
            csmsg.updateInstPlayerProps.Add(newProp);
        }

        /// <summary>
        /// Only propVal changes on the clone; this helper and the next two always read the shared
        /// GrowFun.Ins player.
        /// </summary>
        public static void SetPlayerStringPropVal(Com.Communication.CSSyncInstData csmsg, string propEnum,string val)
        {
            GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[propEnum];
            Com.Communication.PBInstPlayerProp newProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
            newProp.propVal = val;
            csmsg.updateInstPlayerProps.Add(newProp);
        }

        public static void SetPlayerStringDailyPropVal(Com.Communication.CSSyncInstData csmsg, string propEnum, string val)
        {
            GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[propEnum];
            Com.Communication.PBInstPlayerProp newProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
            newProp.dayliVal = val;
            csmsg.updateInstPlayerProps.Add(newProp);
        }

        /// <summary>
        /// totalCount is overwritten with val rather than added to, so the caller must pass the
        /// final absolute value.
        /// </summary>
        public static void SetPlayerLongPropVal(Com.Communication.CSSyncInstData csmsg, string propEnum, long val)
        {
            GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[propEnum];
            Com.Communication.PBInstPlayerProp newProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
            newProp.totalCount = val;
            csmsg.updateInstPlayerProps.Add(newProp);
        }

        /// <summary>
        /// this method is control the key sys not error
        /// </summary>
        public static bool PushSyncInstData(Com.Communication.CSSyncInstData csmsg, CSMessageType csMessageType ,System.Action<bool> SyncDone,bool mask =true)
        {
            // The dictionary version and the integer message type go into every sync request
            // before it is sent.
            csmsg.dictVersion = GrowFun.Ins.dictVersion;
            csmsg.csType = (int)csMessageType;
            // The level is taken before the send so the reply can be compared with it; if there is
            // no main hero, 0 is used.
            int beforeLev = 0;
            if (GrowFun.Ins.growFullPlayer.growSimplePlayer.mainHero != null)
            {
                beforeLev = GrowFun.Ins.growFullPlayer.playerLev;
            }
            // The return value is whatever SendHttp reports for dispatching the request, and mask
            // is passed straight through to it.
            return NetManager.Instance.SendHttp(20012, csmsg, (NetWork.Layer.Packet receiveData, bool bSuccess) =>
            {
                if (bSuccess)
                {
                    // The reply is applied first, so the notification listeners and the
                    // module-open check that follow both see the new level.
                    GrowFun.Ins.SyncInstData(receiveData.kBody as Com.Communication.SCSyncInstData);
                    NotificationCenter.Default.PostNotification(999);
                    UILogicTool.CheckModuleOpen(beforeLev, GrowFun.Ins.growFullPlayer.playerLev);
                }
                else
                {
                    
                }
                // This overload calls SyncDone on both success and failure, passing the outcome
                // flag.
                if(SyncDone != null)
                {
                    SyncDone(bSuccess);
                }
            },mask);
        }

        public static bool PushSyncInstData(Com.Communication.CSSyncInstData csmsg, CSMessageType csMessageType, System.Action<Com.Communication.SCSyncInstData> SyncDone, bool mask = true)
        {
            csmsg.dictVersion = GrowFun.Ins.dictVersion;
            csmsg.csType = (int)csMessageType;
            // Unlike the bool overload, this one reads the level from growSimplePlayer with no
            // main-hero check.
            int beforeLev = GrowFun.Ins.growFullPlayer.growSimplePlayer.playerLev;
            return NetManager.Instance.SendHttp(20012, csmsg, (NetWork.Layer.Packet receiveData, bool bSuccess) =>
            {
                if (bSuccess)
                {
                    Com.Communication.SCSyncInstData msg = receiveData.kBody as Com.Communication.SCSyncInstData;
                    GrowFun.Ins.SyncInstData(msg);

                    NotificationCenter.Default.PostNotification(999);
                    // SyncDone only runs on success and receives the reply; on failure nothing is
                    // called back.
                    if (SyncDone != null)
                    {
                        SyncDone(msg);
                    }
                    UILogicTool.CheckModuleOpen(beforeLev, GrowFun.Ins.growFullPlayer.playerLev);
                }
            }, mask);
        }

        /// <summary>
        /// Advances only when the finished chapter is the latest unlocked one; otherwise
        /// newChapterId stays 0 and the result is false.
        /// </summary>
        public static bool AddNextChapterID(string unlockedchapterId, string chapterId, out int newChapterId)
        {
            newChapterId = 0;
            if (chapterId != unlockedchapterId)
            {
                return false;
            }
            DictChapterChapter.Model model = DictDataManager.Instance.dictChapterChapter.GetModel(chapterId);
            List<DictChapterChapter.Model> list = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.normal);
            // The code treats order as a 1-based position in the sorted normal-chapter list. For
            // five chapters, order 5 is the last and returns false, while order 3 reads list[3],
            // the fourth entry.
            if (model.order == list.Count)
            {
                return false;
            }
            // int.Parse requires the chapter id to be numeric text.
            newChapterId = int.Parse(list[model.order].id);
            return true;
        }

        /// <summary>
        /// Changes the passed hero in place. ToNetData calls it on a deep clone so the cached hero
        /// is left alone.
        /// </summary>
        public static void AddHeroExp(int totalExp, Com.Communication.PBInstHero instHero)
        {
            DictHeroHero.Model dictHeroHero = DictDataManager.Instance.dictHeroHero.GetModel(instHero.heroId);
            int level = instHero.level;
            int exp = instHero.exp + totalExp;

            // Each level row gives the exp needed to leave that level for the hero's quality. If
            // there is no row for the current level, the exp just builds up with no level change.
            DictHeroHeroLev.Model dictNextLev = DictDataManager.Instance.dictHeroHeroLev.GetModelByHeroQulityAndLevel(dictHeroHero.qulity, level);
            if (dictNextLev != null)
            {
                // Trace: level 1, exp 50, gain 100, table L1=100, L2=200. 150-100=50 moves to
                // level 2, and 50-200=-150 stops the loop. Adding back 200 leaves level 2 with exp
                // 50.
                exp -= dictNextLev.exp;
                while (exp >= 0)
                {
                    ++level;
                    dictNextLev = DictDataManager.Instance.dictHeroHeroLev.GetModelByHeroQulityAndLevel(dictHeroHero.qulity, level);
                    // With no row for the next level, the level cap is reached, and the leftover
                    // that is already zero or more is kept as exp.
                    if (dictNextLev == null)
                    {
                        break;
                    }
                    exp -= dictNextLev.exp;
                }
                if (dictNextLev != null)
                {
                    exp += dictNextLev.exp;
                }
            }
            int levAdd = level - instHero.level;
            // Each level gained adds 8 to savePoint.
            instHero.savePoint += levAdd*8;
            instHero.level = level;
            instHero.exp = exp;
        }

        /// <summary>
        /// 计算升级获得的经验
        /// </summary>
        public static void AddPlayerLev(int allExp, out Com.Communication.PBInstPlayer instPlayer, out Com.Communication.PBInstPlayerProp instPlayerExpProp)
        {
            // The level gain is worked out from the shared player's current exp and level by
            // GrowSimplePlayer.AddPlayerExp.
            int afterLev = 0;
            int totalExpCount = 0;
            GrowSimplePlayer.AddPlayerExp(GrowFun.Ins.growFullPlayer.exp, allExp, GrowFun.Ins.growFullPlayer.playerLev, out afterLev, out totalExpCount);
            // instPlayer comes back null when the level does not rise, so callers must check it
            // before sending.
            if (afterLev > GrowFun.Ins.growFullPlayer.playerLev)
            {
                instPlayer = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayer>(GrowFun.Ins.growFullPlayer.instPlayer); ;
                instPlayer.level = afterLev;
                instPlayer.saveExp = afterLev;
            }
            else
            {
                instPlayer = null;
            }
            GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps["exp"];
            instPlayerExpProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
            // The exp prop clone receives the total that AddPlayerExp computed, replacing its
            // previous totalCount.
            instPlayerExpProp.totalCount = totalExpCount;
        }


        public static void PullNetTick()
        {

            // Request 20018 goes out with the mask off. On failure nothing happens; on success the
            // reply goes through the same sync-then-notify path as the inst-data pushes.
            NetManager.Instance.SendHttp(20018, new Com.Communication.CSUpdateTickData(), (NetWork.Layer.Packet receiveData, bool bSuccess) =>
            {
                if (bSuccess)
                {
                    Com.Communication.SCUpdateTickData msg = receiveData.kBody as Com.Communication.SCUpdateTickData;
                    GrowFun.Ins.SyncTickData(msg);
                    NotificationCenter.Default.PostNotification(999);
                }
            }, false);
        }
    }
}
