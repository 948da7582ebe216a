/*
 * Shows up to six randomly rolled hero-collection copies and lets the player commit to one. The
 * rolled ids are kept in the current_hero_collection_copy_ids player property, joined by '&', so
 * reopening reuses them instead of rolling again. Picking one passes a level check and a
 * confirmation, then writes the copy id into the selected-copy property and syncs it. On success
 * the root page redraws, which swaps this part for the battle part.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class ChapterHeroCollectionSelectPart : MonoBehaviour
{
    public List<ChapterHeroCollectionSelectItem> items;
    public GridLayoutGroup grid;
    public ChapterHeroCollectionPage root;

    public DictChapterChapter.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.hero_collection)[0];
        }
    }

    public Grow.GrowChapter gc
    {
        get
        {
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowChapter(modelData.id);
        }
    }

    public int remaindeCount
    {
        get
        {
            return gc.modelData.max_cout - gc.instChapter.battleNum;
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
        FreshUI();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Draws six distinct copy ids from the first hero-collection chapter, retrying on repeats, so
    /// that chapter needs at least six copies with distinct non-empty ids for the loop to finish.
    /// </summary>
    List<string> RandomHeroCollectionCopyIds()
    {
        var chapters = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.hero_collection);
        var models = DictDataManager.Instance.dictChapterCopy.GetModels(chapters[0].id);

        List<string> ids = new List<string>();
        for (int i = 0; i < 6; i++)
        {
            string id = string.Empty;
            while (string.IsNullOrEmpty(id))
            {
                int index = Grow.GrowFun.Ins.randomUtil.Range(0, models.Count);
                id = models[index].id;
                if (ids.Contains(id))
                {
                    id = string.Empty;
                }
            }
            ids.Add(id);
        }
        var prop = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps[Grow.GrowEnum.PlayerProp.current_hero_collection_copy_ids.ToString()];
        var value = CommonUtil.CombineList(ids, '&');
        // The property is changed in place before the sync and the sync's result is ignored, so
        // the rolled ids are returned and shown either way.
        prop.instPlayerProp.dayliVal = value;
        var netData = new Com.Communication.CSSyncInstData();
        netData.updateInstPlayerProps.Add(prop.instPlayerProp);
        Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.hero_copy_random_six, (Com.Communication.SCSyncInstData obj) => { });
        return ids;
    }

    void FreshUI()
    {
        var growProp = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps[Grow.GrowEnum.PlayerProp.current_hero_collection_copy_ids.ToString()];
        List<string> copyIds = new List<string>();
        if (string.IsNullOrEmpty(growProp.instPlayerProp.dayliVal))
        {
            copyIds = RandomHeroCollectionCopyIds();
            
        }
        else
        {
            // Reads the saved list back by splitting on '&' and dropping empty entries.
            string[] splitIds = CommonUtil.GetSplitString(growProp.instPlayerProp.dayliVal, '&', StringSplitOptions.RemoveEmptyEntries);
            copyIds.AddRange(splitIds);
        }

        // Fills items in order and hides the rest: with six ids and eight items, items 6 and 7 are
        // hidden; with fewer items than ids, the extra ids are not shown.
        for (int i = 0; i < items.Count; i++)
        {
            if (copyIds.Count > i)
            {
                items[i].gameObject.SetActive(true);
                items[i].Init(copyIds[i], OnSelect);
            }
            else
            {
                items[i].gameObject.SetActive(false);
            }
        }

    }


    void OnSelect(ChapterHeroCollectionSelectItem obj)
    {
        if (modelData.level_limit > Grow.GrowFun.Ins.growFullPlayer.playerLev)
        {
            UIBoxManager.Instance.CreatePopMessage(modelData.level_limit + "级才能挑战");
            return;
        }

        UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "挑战" + obj.copyModel.name +"\t\n选择后当天不能再次更换", (bool bo) =>
        {
            if (bo)
            {
                SelectCopyId(obj.copyModel.id);
            }
        });
    }

    void SelectCopyId(string copyId)
    {
        var copyModel = DictDataManager.Instance.dictChapterCopy.GetModel(copyId);
        var growProp = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps[Grow.GrowEnum.PlayerProp.current_select_hero_collection_copy_id.ToString()];
        // The selected-copy property is set locally before sending, whereas the chapter resets in
        // this document edit a clone.
        growProp.instPlayerProp.dayliVal = copyId;
        var netData = new Com.Communication.CSSyncInstData();
        netData.updateInstPlayerProps.Add(growProp.instPlayerProp);
        Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.hero_copy_select, (obj) =>
        {
            if (obj)
            {
                root.FreshUI();
            }
        });
    }
}
