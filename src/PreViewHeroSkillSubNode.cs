/*
 * Shows the skills tab of the hero preview as pooled PreHeroSkillItem entries under a grid,
 * rebuilt on each ShowHero call and hidden by DoClose.
 */
using System.Collections.Generic;
using UnityEngine;
using MILAREL;
using Battle.Logic;
using System;
using UnityEngine.UI;

public class PreViewHeroSkillSubNode : MonoBehaviour
{
    /// <summary>
    /// 技能item
    /// </summary>
    public PreHeroSkillItem preSkillItem;

    /// <summary>
    /// 格子
    /// </summary>
    public GridLayoutGroup grid;

    /// <summary>
    /// 英雄id
    /// </summary>
    private string heroId;


    /// <summary>
    /// 技能池
    /// </summary>
    private UIItemPoolCtrl<PreHeroSkillItem> pool = new UIItemPoolCtrl<PreHeroSkillItem>();


    /// <summary>
    /// 获取model数据
    /// </summary>
    public DictHeroHero.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        }
    }


    private void Awake()
    {
        // The template item stays hidden; the pool creates the visible copies from it.
        preSkillItem.gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示英雄
    /// </summary>
    /// <param name="heroId"></param>
    public void ShowHero(string heroId)
    {
        this.heroId = heroId;
        ShowHeroSkills();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void DoClose()
    {
        ClearSkillItems();
    }

    private void ClearSkillItems()
    {
        pool.Hide();
    }
    private void ShowHeroSkills()
    {
        // Entries from the previous hero are hidden before the pool reuses them, so they do not
        // pile up across calls.
        ClearSkillItems();
        List<DictHeroSkill.Model> heroSkills = DictDataManager.Instance.dictHeroSkill.GetModels(modelData.id);
        foreach (var item in heroSkills)
        {
            PreHeroSkillItem taskItem = pool.GetTaskItem(grid, preSkillItem);
            taskItem.Init(item.id);
        }
        RectTransform contentRect = grid.GetComponent<RectTransform>();
        // Content height gets one cell plus spacing per skill and the width is kept: cell height
        // 100, spacing 10 and 4 skills give 440, and no skills give 0.
        contentRect.sizeDelta = new Vector2(contentRect.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * heroSkills.Count);
    }
}
