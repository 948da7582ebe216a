/*
 * Runs the after-battle step of the view state machine. Enter first queues the next request for an
 * IsPata copy if there is one. On a win it builds rewards and first-clear drops into
 * copyUpdateData, logs them, and hands a sync builder to a GrowMsgMustSuccessCtrl; on a loss only
 * world and tianji bosses sync their health. The builder (SynceOnce or one of the failure
 * builders) turns the battle results into a CSSyncInstData and writes boss health into the live
 * player dictionaries along the way. OnSendDataToServer schedules the move to Searching 0.3
 * seconds later, and Leave stops the sender and cancels that timer.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using MILAREL.UI;
using System.Text;
using Battle.Logic;
using Grow;
using Com.Communication;

namespace View
{
    public class ViewResultState : ViewBaseState
    {

        /// <summary>
        /// Timer for the delayed move to Searching; Leave deletes it so a pending transition cannot
        /// fire after the state is left.
        /// </summary>
        private TimeEventHandler resultDoneHandler;

        //附加更新在这
        private UpdateData copyUpdateData;

        public ViewResultState(ViewState state, ViewController controller) : base(state, controller)
        {
        }

        //推副本到最近的失败
        private RequestCopy AutoSetNextData()
        {
            // Stays null unless a win in an IsPata copy has a following copy. On that path the
            // request for the next copy is queued into viewManager right away, before Enter
            // handles rewards.
            RequestCopy rq = null;
            if (_ctrl.currentExport.isWin){
                if (_ctrl.currentCopyData.IsPata){
                    //自动设置下一个副本数据
                    var nextNext = _ctrl.currentCopyData.nextCopyModelData;
                    if (nextNext != null){
                        rq = new RequestCopy(nextNext.id);
                        //从上次结束到这次结束
                        foreach (var hero in _ctrl.currentExport.logic.attacks){
                            // Each attacker's remaining health as a fraction, keyed by hero model
                            // id, so the next fight starts where this one ended; e.g. 300 of 1200
                            // gives 0.25, and a negative hp is floored to 0.
                            var per = hero.hp / hero.maxHpVal;
                            if (per < 0) per = 0;
                            rq.pataAttackHpPercents[hero.modelData.id] = per;
                        }
                        _ctrl.viewManager.Insert(rq);
                    }
                }
            }else
            {
                // On a loss in a chapter copy the auto-advance index for that chapter goes back to
                // 0; on a win Enter overwrites it with the copy order instead.
                if (_ctrl.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.normal){                        
                    //推图.无论成功失败都只能一次
                    _ctrl.autoChapterCopyIndex[_ctrl.currentCopyData.chapterData.id] = 0;
                }
            }
            return rq;
        }

        protected override void Enter(FSM.FSMParam<ViewState> enterParam)
        {
            base.Enter(enterParam);

            //推副本到最近的失败
            var next = AutoSetNextData();

            //战斗结束文字
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            var drops = new List<Drop>();

            #region 处理更新的数据,区别成功还是失败
            if (_ctrl.currentExport.isWin)
            {
                //推图标记
                _ctrl.autoChapterCopyIndex[_ctrl.currentCopyData.chapterData.id] = _ctrl.currentCopyData.modelData.order;

                // Rewards for this copy, given the attacking hero ids; first-clear drops and the
                // kill count are added on top before it becomes both the drop list and the sync
                // message.
                copyUpdateData = DictDataManager.Instance.dictChapterCopy.GetCopyUpdateData(_ctrl.currentCopyData.modelData.id,
                    _ctrl.currentExport.logic.battleInput.attackHeroIds
                );

                //记录order
                if (_ctrl.currentCopyData.IsRecordOrder)
                {
                    //打过没 先奖励
                    var growChapter = GrowFun.Ins.GetGrowChapter(_ctrl.currentCopyData.chapterData.id);
                    //第一次通关 给奖励
                    if (_ctrl.currentCopyData.modelData.order > growChapter.instChapter.maxOrder){
                        // Paid only when this copy's order is above the highest order already
                        // recorded for the chapter; e.g. with maxOrder 4, order 5 pays and order 4
                        // again does not.
                        var rewover = CommonDataUtil.ConvertRewardsToDropData(_ctrl.currentCopyData.modelData.first_rewards);
                        copyUpdateData.AddDrops(rewover);
                    }
                }else if (_ctrl.currentCopyData.nextCopyModelData == null)
                {
                    //禁止通关奖励多次领取
                    var growChapter = GrowFun.Ins.GetGrowChapter(_ctrl.currentCopyData.chapterData.id);
                    // Chapters without order tracking pay first_rewards only on the last copy
                    // (nextCopyModelData null) while battlePassNum is still 0; SynceOnce raises
                    // battlePassNum, so later clears pay nothing extra.
                    if (growChapter.instChapter.battlePassNum == 0)
                    {
                        var rew = CommonDataUtil.ConvertRewardsToDropData(_ctrl.currentCopyData.modelData.first_rewards);
                        copyUpdateData.AddDrops(rew);
                    }
                }

                //杀怪数
                copyUpdateData.AddPlayerPropCount("kill_enmey_count", _ctrl.currentCopyData.modelData.enemy_id.Count);

                str.AppendLine("战斗胜利");

                str.AppendLine(RichTextUtil.AddColor("经验:" + _ctrl.currentCopyData.modelData.exp,UnityEngine.Color.green));

                // Appended to the drops collected across this run, which BeginCopyResult shows and
                // the queued next request shares.
                drops = copyUpdateData.ToDropData();
                //收集掉落
                _ctrl.currentCopyData.drops.AddRange(drops);
                
                CommonDataUtil.GetDropsToSB(drops, ref str);

                must = new GrowMsgMustSuccessCtrl();
                // StartSend gets OnSendDataToServer as its first argument and SynceOnce as the
                // message builder. The move to Searching only happens through that first argument,
                // so it waits on StartSend calling it.
                must.StartSend(OnSendDataToServer, SynceOnce);
            }
            else
            {
                str.AppendLine("战斗失败");

                // Losses against world or tianji bosses still sync health; any other loss skips
                // the server and schedules the move to Searching at once.
                if (_ctrl.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.world_boss)
                {
                    //世界boss 失败也要扣血
                    must = new GrowMsgMustSuccessCtrl();
                    must.StartSend(OnSendDataToServer, SyncWorldBossFailedOnce);
                }
                else if (_ctrl.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.tianji_boss)
                {
                    //天极 boss 失败也要扣血
                    must = new GrowMsgMustSuccessCtrl();
                    must.StartSend(OnSendDataToServer, SyncTianjiBossFailedOnce);
                }
                else
                {
                    OnSendDataToServer();
                }
            }
            #endregion

            //先绑定掉落
            if (next != null)
            {
                // Assigns the same list object, so the queued next request carries every drop
                // collected so far, including this fight's.
                next.drops = _ctrl.currentCopyData.drops;
            }

            _ctrl.viewManager.battlePage.BeginCopyResult(_ctrl.currentCopyData.drops);
            _ctrl.viewManager.battlePage.PostLog(str);


            NotificationCenter.Default.PostNotification(1003, _ctrl.currentCopyData);
        }

        /// <summary>
        /// Sender for the current sync, kept so Leave can stop it; it stays null on losses that
        /// call OnSendDataToServer directly.
        /// </summary>
        GrowMsgMustSuccessCtrl must;


        /// <summary>
        /// Builds the win sync message from copyUpdateData, so it must run before Leave nulls that
        /// field. Player and chapter records are changed on deep clones, while boss health goes
        /// straight into the live growSimplePlayer dictionaries before being joined into a prop.
        /// </summary>
        CSSyncInstData SynceOnce()
        {
            var data = copyUpdateData.ToNetData();

            //胜利直接下一章
            if (_ctrl.currentCopyData.IsNormalBoss)
            {
                int nextID = 0;
                if (GrowNet.AddNextChapterID(
                    GrowFun.Ins.growFullPlayer.instPlayer.unlockedchapterId.ToString(),//当前解锁的
                    _ctrl.currentCopyData.chapterData.id,//当前打过的
                    out nextID))
                {
                    // DeepClone gives a separate player object, so the edits below change the
                    // message only; the clone is made only when the update data does not already
                    // carry a player.
                    if (data.updateInstPlayer == null)
                    {
                        //缓存一次
                        PBInstPlayer _maxPlayer = ProtoBuf.Serializer.DeepClone(GrowFun.Ins.growFullPlayer.instPlayer);
                        data.updateInstPlayer = _maxPlayer;
                    }

                    data.updateInstPlayer.chapterId = nextID;

                    // The unlocked chapter only ever rises: with unlocked 7 and nextID 5,
                    // chapterId becomes 5 and unlockedchapterId stays 7.
                    if (nextID > data.updateInstPlayer.unlockedchapterId)
                    {
                        data.updateInstPlayer.unlockedchapterId = nextID;
                    }
                }
            }

            PBInstChapter pbIChapter = null;
            if (_ctrl.currentCopyData.IsRecordOrder)
            {
                var growChapter = GrowFun.Ins.GetGrowChapter(_ctrl.currentCopyData.chapterData.id);

                pbIChapter = ProtoBuf.Serializer.DeepClone<PBInstChapter>(growChapter.instChapter);
                // Added before it is edited; the list holds the same object, so the changes below
                // still reach the message.
                data.updateInstChapters.Add(pbIChapter);

                pbIChapter.copyOrder = _ctrl.currentCopyData.modelData.order;
                // maxOrder only rises: maxOrder 3 with order 5 becomes 5, with order 2 stays 3.
                if (pbIChapter.copyOrder > pbIChapter.maxOrder)
                {
                    pbIChapter.maxOrder = pbIChapter.copyOrder;
                }
            }

            //通关标记
            if (_ctrl.currentCopyData.nextCopyModelData == null)
            {
                var growChapter = GrowFun.Ins.GetGrowChapter(_ctrl.currentCopyData.chapterData.id);
                // Reuses the clone from the order branch, so a chapter is never added twice to
                // updateInstChapters.
                if (pbIChapter == null)
                {
                    pbIChapter = ProtoBuf.Serializer.DeepClone<PBInstChapter>(growChapter.instChapter);
                    data.updateInstChapters.Add(pbIChapter);
                }
                pbIChapter.battlePassNum++;
            }

            if (_ctrl.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.world_boss)
            {
                //世界boss的血量保存
                double boss_hp = _ctrl.currentExport.logic.defences[0].hpPercent * _ctrl.currentExport.logic.defences[0].maxHP.value;
                // Boss health is cast to int and floored at 0, so 1520.7 becomes 1520 and -40
                // becomes 0. The whole live dictionary is then joined with '#', so every
                // world-boss entry is sent, not only this one.
                int data_hp = Mathf.Max(0, (int)boss_hp);
                GrowFun.Ins.growFullPlayer.growSimplePlayer.daily_battle_boss_dict[_ctrl.currentCopyData.copyID] = data_hp;
                //更新
                GrowNet.SetPlayerStringDailyPropVal(
                    data,
                    "world_boss_battle_list",
                    CommonUtil.CombineDict(GrowFun.Ins.growFullPlayer.growSimplePlayer.daily_battle_boss_dict, '#'));
            }

            if (_ctrl.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.tianji_boss)
            {
                //血量保存
                //先清除
                for (int i = 0; i < 6; i++)
                {
                    GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict["enemy_pos" + i] = 1;
                }

                //重新赋值
                foreach (var hero in _ctrl.currentExport.logic.attacks)
                {
                    double per = hero.hp / hero.maxHpVal;
                    if (per < 0) per = 0;
                    GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict["player_hero_id" + hero.modelData.id] = per;
                }

                // Unlike the world boss entry, this uses SetPlayerStringPropVal rather than the
                // daily variant.
                GrowNet.SetPlayerStringPropVal(
                   data,
                   "tianji_boss_battle_list",
                   CommonUtil.CombineDict(GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict, '#'));
            }

            return data;
        }

        /// <summary>
        /// Loss-side world boss sync: a fresh message with no rewards, carrying only the boss
        /// health, saved the same way as in SynceOnce.
        /// </summary>
        CSSyncInstData SyncWorldBossFailedOnce()
        {
            var data = new CSSyncInstData();

            //世界boss的血量保存
            double boss_hp = _ctrl.currentExport.logic.defences[0].hpPercent * _ctrl.currentExport.logic.defences[0].maxHP.value;
            int data_hp = Mathf.Max(0, (int)boss_hp);
            GrowFun.Ins.growFullPlayer.growSimplePlayer.daily_battle_boss_dict[_ctrl.currentCopyData.copyID] = data_hp;
            //更新
            GrowNet.SetPlayerStringDailyPropVal(
                data,
                "world_boss_battle_list",
                CommonUtil.CombineDict(GrowFun.Ins.growFullPlayer.growSimplePlayer.daily_battle_boss_dict, '#'));

            return data;
        }

        /// <summary>
        /// Loss-side tianji sync: enemies keep their remaining health fractions by position and
        /// attackers by hero id, so the next attempt resumes both sides.
        /// </summary>
        CSSyncInstData SyncTianjiBossFailedOnce()
        {
            var data = new CSSyncInstData();

            //更新敌人血量
            foreach (var hero in _ctrl.currentExport.logic.defences)
            {
                double per = hero.hp / hero.maxHpVal;
                if (per < 0) per = 0;
                GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict["enemy_pos" + hero.pos] = per;
            }

            //重新赋值
            foreach (var hero in _ctrl.currentExport.logic.attacks)
            {
                double per = hero.hp / hero.maxHpVal;
                if (per < 0) per = 0;
                GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict["player_hero_id" + hero.modelData.id] = per;
            }

            GrowNet.SetPlayerStringPropVal(
               data,
               "tianji_boss_battle_list",
               CommonUtil.CombineDict(GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict, '#'));

            return data;
        }


        protected override void Tick(float delta)
        {

        }

        protected override void Leave(FSM.FSMParam<ViewState> leaveParam)
        {
            // Stopped before copyUpdateData is cleared, since SynceOnce reads that field.
            if (must != null)
            {
                must.Stop();
                must = null;
            }

            copyUpdateData = null;

            TimeEventManager.Delete(resultDoneHandler);

            base.Leave(leaveParam);
        }

        void OnSendDataToServer()
        {
            // The 0.3 second delay runs on viewManager's timer; keeping the handle lets Leave
            // cancel it.
            resultDoneHandler = _ctrl.viewManager.timeEventManager.CreateEvent(() =>
            {
                Goto(ViewState.Searching);
            }, 0.3f);
        }
    }
}
