/*
 * Fills a grid with a hero's resistance and ratio stats, taken from growData.normalAttribute, and
 * sizes the grid to fit. ShowHero stores the player and hero ids. The growData and modelData
 * properties resolve them on each read, so the player must actually own the hero: there is no
 * dictionary-only path here. All ten rows are written in a fixed order whatever their values, so
 * the grid always gets ten entries from pool.
 */
using UnityEngine;
using Grow;
using UnityEngine.UI;
using System.Xml.Serialization;


public class HeroAttributeKangxingCtrl : MonoBehaviour
{
    public HeroAttributeItem attributeItem;
    public GridLayoutGroup atributeGrid;

    public long playerUid;
    public string currentHeroId;
    UIItemPoolCtrl<HeroAttributeItem> pool = new UIItemPoolCtrl<HeroAttributeItem>();
    /// <summary>
    /// Requires a child under atributeGrid when attributeItem is unassigned. That child becomes the
    /// hidden template for every row.
    /// </summary>
    private void Awake()
    {
        if (attributeItem == null)
        {
            Transform child = atributeGrid.transform.GetChild(0);
            attributeItem = child.gameObject.AddComponent<HeroAttributeItem>();
        }
        attributeItem.gameObject.SetActive(false);
    }

    public GrowHero growData
    {
        get
        {
            return GrowFun.Ins.players[playerUid].GetGrowHero(modelData.id);
        }
    }

    public DictHeroHero.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictHeroHero.GetModel(currentHeroId);
        }
    }
       
    public void ClearAttributes()
    {
        pool.Hide();
    }

    public void ShowHero(long pid, string heroId)
    {
        this.playerUid = pid;
        this.currentHeroId = heroId;
        ShowDictInfo();
        ShowInstInfo();
    }
    private void ShowDictInfo()
    {
        
    }

    private void ShowInstInfo()
    {
        // Goes straight to the grown values; growData is dereferenced without a null check, so a
        // hero the player lacks cannot be shown.
        FreshAttribute();
    }

    /// <summary>
    /// The first four stats are stored as fractions and are multiplied by 100 and suffixed with
    /// "%". For example, 0.125 shows as "12.50%". The six "un" stats that follow are printed as
    /// they are, with F02.
    /// </summary>
    private void FreshAttribute()
    {
        ClearAttributes();
        Text item = null;
        int showCount = 0;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("xixue_factor") + ":" + (growData.normalAttribute.xixue_factor * 100).ToString("F02") + "%";
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("miss_radio") + ":" + (growData.normalAttribute.miss_radio * 100).ToString("F02") + "%";
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("crit_radio") + ":" + (growData.normalAttribute.crit_radio * 100).ToString("F02") + "%";
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("crit_dmg_percent") + ":" + (growData.normalAttribute.crit_dmg_percent * 100).ToString("F02") + "%";
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("unxuanyun") + ":" + (growData.normalAttribute.unxuanyun).ToString("F02");
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("unjinggu") + ":" + (growData.normalAttribute.unjinggu).ToString("F02");
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("unhunshui") + ":" + (growData.normalAttribute.unhunshui).ToString("F02");
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("unfengyin") + ":" + (growData.normalAttribute.unfengyin).ToString("F02");
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("unjinfa") + ":" + (growData.normalAttribute.unjinfa).ToString("F02");
        showCount++;

        item = pool.GetTaskItem(atributeGrid, attributeItem).item;
        item.text = LanguageUtil.Get("unmeihuo") + ":" + (growData.normalAttribute.unmeihuo).ToString("F02");
        showCount++;

        RectTransform trans = atributeGrid.GetComponent<RectTransform>();

        // With ten rows and constraintCount 2, this gives (10 - 1) / 2 + 1 = 5 rows of cellSize.y
        // + spacing.y each.
        trans.sizeDelta = new Vector2(trans.sizeDelta.x, (atributeGrid.cellSize.y + atributeGrid.spacing.y) * ((showCount - 1) / atributeGrid.constraintCount + 1));
    }
    public void ClearUI()
    {
        ClearAttributes();
    }
}
