/*
 * Starts the different chapter battles. Each method checks the cached GrowChapter of
 * GrowFun.Ins.growFullPlayer and shows a pop-up message and stops if the check fails. Otherwise it
 * builds a CSSyncInstData with prop counters and/or a cloned chapter and pushes it through
 * GrowNet. Only when the push reports success does the callback select the copy on mijingManager
 * and open its battle page, so no battle starts on a failed sync.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;
using Com.Communication;
using ProtoBuf;

namespace Grow {

    public class NetBattleUtil {
	    public static void StartShiLianBattle(DictChapterCopy.Model currentCopyModel) {
            GrowChapter tmpChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(currentCopyModel.chapter_id);
            List<DictChapterCopy.Model> listModel = DictDataManager.Instance.dictChapterCopy.GetModels(currentCopyModel.chapter_id);
            // A copyOrder at or beyond the number of copies means every copy is cleared. With 5
            // copies, copyOrder 5 is rejected and copyOrder 4 passes.
            if (listModel.Count <= tmpChapter.instChapter.copyOrder)
            {
                UIBoxManager.Instance.CreatePopMessage("已经通关，请重置后挑战");
                return;
            }

            
            
            CSSyncInstData csSync = new CSSyncInstData();
            // This battle only raises the shilian_copy_count prop; no chapter record is sent.
            GrowNet.AddPlayerPropCount(csSync, "shilian_copy_count", 1);
            
            GrowNet.PushSyncInstData(csSync, GrowNet.CSMessageType.shilian_copy_battle, (bool obj) => {
                if(obj) {
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(currentCopyModel.id);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
            });
        }

        public static void StartHeroCollectionBattle(DictChapterCopy.Model copyModel)
        {
            GrowChapter tmpChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(copyModel.chapter_id);
            // Rejected once battleNum reaches the chapter's max_cout.
            if (tmpChapter.instChapter.battleNum >= tmpChapter.modelData.max_cout)
            {
                UIBoxManager.Instance.CreatePopMessage("次数不足");
                return;
            }


            CSSyncInstData csSync = new CSSyncInstData();
            GrowNet.AddPlayerPropCount(csSync, "hero_collection_copy_count", 1);


            // DeepClone makes a separate copy, so the increment goes only into the outgoing sync
            // and tmpChapter.instChapter keeps its old battleNum here.
            PBInstChapter updateInstChapter = ProtoBuf.Serializer.DeepClone(tmpChapter.instChapter);
            updateInstChapter.battleNum++;

            csSync.updateInstChapters.Add(updateInstChapter);
            
            GrowNet.PushSyncInstData(csSync, GrowNet.CSMessageType.hero_copy_battle, (bool obj) =>
            {
                if (obj)
                {
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(copyModel.id);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
            });
        }
        public static void StartGirlCollectionBattle(DictChapterCopy.Model currentCopyModel)
        {
            
            GrowChapter tmpChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(currentCopyModel.chapter_id);
            List<DictChapterCopy.Model> listModel = DictDataManager.Instance.dictChapterCopy.GetModels(currentCopyModel.chapter_id);
            if (listModel.Count <= tmpChapter.instChapter.copyOrder)
            {
                UIBoxManager.Instance.CreatePopMessage("已经通关，请重置后挑战");
                return;
            }
            

            CSSyncInstData csSync = new CSSyncInstData();
            // The cloned chapter is sent without changes, alongside the girl_collection_copy_count
            // counter.
            PBInstChapter updateInstChapter = ProtoBuf.Serializer.DeepClone(tmpChapter.instChapter);
            GrowNet.AddPlayerPropCount(csSync, "girl_collection_copy_count", 1);

            csSync.updateInstChapters.Add(updateInstChapter);

            GrowNet.PushSyncInstData(csSync, GrowNet.CSMessageType.girl_copy_battle, (bool obj) =>
            {
                if (obj)
                {
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(currentCopyModel.id);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
            });
        }

        public static void StartWorldBossBattle(DictChapterChapter.Model model, string copyId) {
            GrowChapter tmpChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(model.id);
            // The limit is max_cout plus bought attempts. With max_cout 3 and world_boss_buy_count
            // 2, battleNum 0–4 pass and 5 is rejected.
            if(tmpChapter.instChapter.battleNum >= tmpChapter.modelData.max_cout
                + GrowFun.Ins.growFullPlayer.growSimplePlayer.world_boss_buy_count) {
                UIBoxManager.Instance.CreatePopMessage("次数不足");
                return;
            }

            // No prop counter is added for this battle; only the chapter's battleNum rises.
            CSSyncInstData csSync = new CSSyncInstData();

            PBInstChapter updateInstChapter = ProtoBuf.Serializer.DeepClone(tmpChapter.instChapter);
            updateInstChapter.battleNum++;

            csSync.updateInstChapters.Add(updateInstChapter);

            GrowNet.PushSyncInstData(csSync, GrowNet.CSMessageType.worldboss_battle, (bool obj) => {
                if(obj) {


                    // The copy id comes from the caller, not from the chapter's copy list.
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(copyId);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
            });
        }
        /// <summary>
        /// 天元挑战
        /// </summary>
        /// <param name="chapterModel"></param>
        public static void StartTianyuanBattle(DictChapterChapter.Model chapterModel) {
            GrowChapter tmpChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(chapterModel.id);
            if (tmpChapter.instChapter.battleNum >= tmpChapter.modelData.max_cout)
            {
                UIBoxManager.Instance.CreatePopMessage("次数不足");
                return;
            }

            List<DictChapterCopy.Model> listModel = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
            // Always fights the first copy of the chapter, so the chapter needs at least one copy
            // row.
            DictChapterCopy.Model currentCopyModel = listModel[0];
            CSSyncInstData csSync = new CSSyncInstData();
            PBInstChapter updateInstChapter = ProtoBuf.Serializer.DeepClone(tmpChapter.instChapter);
            updateInstChapter.battleNum++;

            GrowNet.AddPlayerPropCount(csSync, "tianyuan_copy_count", 1);

            csSync.updateInstChapters.Add(updateInstChapter);
            GrowNet.PushSyncInstData(csSync, GrowNet.CSMessageType.tianyuan_copy_battle, (bool obj) => {
                if(obj) {



                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(currentCopyModel.id);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
            });
        }
    }
}
