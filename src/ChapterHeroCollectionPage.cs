/*
 * Switches between picking a hero-collection copy and fighting the picked one, depending on
 * whether the selected-copy player property holds a value.
 */
using UnityEngine;
using MILAREL.UI;

public class ChapterHeroCollectionPage : UIPage
{
    public ChapterHeroCollectionPart heroCollectionPart;
    public ChapterHeroCollectionSelectPart heroSelectPart;
    protected override void DoOpen()
    {
        FreshUI();
    }

    /// <summary>
    /// Redraws when a page covering this one is removed, so a selection made meanwhile is
    /// reflected.
    /// </summary>
    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        FreshUI();
    }

    public void FreshUI()
    {
        var growProp = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps[Grow.GrowEnum.PlayerProp.current_select_hero_collection_copy_id.ToString()];
        if (string.IsNullOrEmpty(growProp.instPlayerProp.dayliVal))
        {
            heroSelectPart.Open();
            heroCollectionPart.Close();
        }
        else
        {
            heroSelectPart.Close();
            heroCollectionPart.Open(growProp.instPlayerProp.dayliVal);
        }
    }
}
