/*
 * Shows one equipment's details. FreshUI stores the given GrowEquip, then fills the type line, the
 * coloured name, the stars and the optional texts. FreshAttribute then rebuilds one pooled row per
 * positive stat and resizes the grid to fit them. CLearUI empties the pooled rows, the stars and
 * the optional texts again. growEquip must be set before FreshAttribute runs, because that method
 * reads the field directly instead of taking a parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using Grow;

/// <summary>
/// 装备详情脚本
/// </summary>
public class GrowEquipItemDetailComponent : CommonModelComponent
{
    /// <summary>
    /// Every write to baoshiCount, gongmingLev, drop and storyDetail is behind a null check, so a
    /// prefab may leave any of these four unassigned.
    /// </summary>
    public Text baoshiCount;
    public Text gongmingLev;
    public Text equiptypeName;
    public Text equipDetailInfo;
    /// <summary>
    /// This grid is the parent of the pooled attribute rows, and FreshAttribute also uses its cell
    /// height and vertical spacing to set its height.
    /// </summary>
    public GridLayoutGroup atributeGrid;
    public Text drop;//获取途径
    public Text storyDetail;//故事详情
    public StarComponent starComponent;
    public HeroAttributeItem attributeItem;
    /// <summary>
    /// The equipment currently shown; FreshUI sets it and FreshAttribute reads it.
    /// </summary>
    public GrowEquip growEquip;
    //物品池
    UIItemPoolCtrl<HeroAttributeItem> pool = new UIItemPoolCtrl<HeroAttributeItem>();
    /// <summary>
    /// When no row item is assigned in the inspector, the grid's first child gets a
    /// HeroAttributeItem added, so the grid must then have a child or GetChild throws. The item is
    /// deactivated; it is only passed to the pool requests and stays hidden itself.
    /// </summary>
    void Awake()
    {
        if (attributeItem == null)
        {
            Transform goItem = atributeGrid.transform.GetChild(0);
            attributeItem = goItem.gameObject.AddComponent<HeroAttributeItem>();
        }
        attributeItem.gameObject.SetActive(false);
    }
    //清空属性
    void ClearAttributes()
    {
        pool.Hide();
    }
    /// <summary>
    /// Empties the attribute rows, the stars and the four optional texts. equiptypeName and
    /// equipDetailInfo keep their text until the next FreshUI.
    /// </summary>
    public void CLearUI()
    {
        ClearAttributes();
        starComponent.ClearStars();
        if (drop != null)
        {
            drop.text = string.Empty;
        }
        if (storyDetail != null)
        {
            storyDetail.text = string.Empty;
        }
        if(baoshiCount!=null)
        {
            baoshiCount.text = string.Empty;
        }
        if(gongmingLev!=null)
        {
            gongmingLev.text = string.Empty;
        }
    }
    /// <summary>
    /// Rebuilds the stat list in a fixed order: flat stats first, then normalAttribute values. A
    /// stat adds a row only when it is above zero, so zero and negative values are not listed.
    /// attributeNum counts the rows for the height set at the end.
    /// </summary>
    protected void FreshAttribute()
    {
        ClearAttributes();
        Text valueText = null;
        int attributeNum = 0;
        if (growEquip.attack > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            // F02 prints two decimals, so an attack of 12.5 shows as 12.50 after the localized
            // label and a colon.
            valueText.text = LanguageUtil.Get("attack") + ":" + growEquip.attack.ToString("F02");
            attributeNum++;
        }
        if (growEquip.defence > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("defence") + ":" + growEquip.defence.ToString("F02");
            attributeNum++;
        }
        if (growEquip.hp > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("hp") + ":" + growEquip.hp.ToString("F02");
            attributeNum++;
        }
        if (growEquip.mp > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("mp") + ":" + growEquip.mp.ToString("F02");
            attributeNum++;
        }
        if (growEquip.shenfa > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("shenfa") + ":" + growEquip.shenfa.ToString("F02");
            attributeNum++;
        }
        if (growEquip.jingu > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("jingu") + ":" + growEquip.jingu.ToString("F02");
            attributeNum++;
        }
        if (growEquip.neili > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("neili") + ":" + growEquip.neili.ToString("F02");
            attributeNum++;
        }
        if (growEquip.weaponFactor > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("weaponFactor") + ":" + growEquip.weaponFactor.ToString("F02");
            attributeNum++;
        }

        if (growEquip.attack_speed > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("attack_speed") + ":" + growEquip.attack_speed.ToString("F02");
            attributeNum++;
        }
        if (growEquip.normalAttribute.xixue_factor > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            // These normalAttribute values are multiplied by 100 for display and get a percent
            // sign, so 0.125 becomes 12.50%.
            valueText.text = LanguageUtil.Get("xixue_factor") + ":" + (growEquip.normalAttribute.xixue_factor * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (growEquip.normalAttribute.miss_radio > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("miss_radio") + ":" + (growEquip.normalAttribute.miss_radio * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (growEquip.normalAttribute.crit_radio > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("crit_radio") + ":" + (growEquip.normalAttribute.crit_radio * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (growEquip.normalAttribute.crit_dmg_percent > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("crit_dmg_percent") + ":" + (growEquip.normalAttribute.crit_dmg_percent * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (growEquip.normalAttribute.unxuanyun > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            // From here on the values are shown unscaled and without a percent sign.
            valueText.text = LanguageUtil.Get("unxuanyun") + ":" + growEquip.normalAttribute.unxuanyun.ToString("F02");
            attributeNum++;
        }
        if (growEquip.normalAttribute.unjinggu > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("unjinggu") + ":" + growEquip.normalAttribute.unjinggu.ToString("F02");
            attributeNum++;
        }
        if (growEquip.normalAttribute.unhunshui > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("unhunshui") + ":" + growEquip.normalAttribute.unhunshui.ToString("F02");
            attributeNum++;
        }
        if (growEquip.normalAttribute.unfengyin > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("unfengyin") + ":" + growEquip.normalAttribute.unfengyin.ToString("F02");
            attributeNum++;
        }
        if (growEquip.normalAttribute.unjinfa > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("unjinfa") + ":" + growEquip.normalAttribute.unjinfa.ToString("F02");
            attributeNum++;
        }
        if (growEquip.normalAttribute.unmeihuo > 0)
        {
            valueText = pool.GetTaskItem(atributeGrid, attributeItem).item;
            valueText.text = LanguageUtil.Get("unmeihuo") + ":" + growEquip.normalAttribute.unmeihuo.ToString("F02");
            attributeNum++;
        }
        // Height is one cell plus spacing per row, which fits a single-column grid. For example,
        // cell height 40, spacing 10 and 3 rows give 150. With no rows the height becomes 0, and
        // the width is kept.
        var rectTransform = atributeGrid.GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, (atributeGrid.cellSize.y + atributeGrid.spacing.y) * attributeNum);
    }
    /// <summary>
    /// The equipment must not be null, since modelData and instEquip are read without checks.
    /// </summary>
    public void FreshUI(GrowEquip ge)
    {
        growEquip = ge;
        SetOut(growEquip.modelData);
        string typestr = string.Empty;
        // A non-empty equip_sub_type takes priority over equip_type for the localized type label,
        // and that label is appended after qulity_desc.
        if (!string.IsNullOrEmpty(growEquip.modelData.equip_sub_type))
        {
            typestr = LanguageUtil.Get(growEquip.modelData.equip_sub_type);
        }
        else
        {
            typestr = LanguageUtil.Get(growEquip.modelData.equip_type);
        }
        equiptypeName.text = growEquip.modelData.qulity_desc + typestr;
        // The name is wrapped by RichTextUtil.AddColor using the quality value.
        equipDetailInfo.text = RichTextUtil.AddColor(growEquip.modelData.name, growEquip.modelData.qulity);
        // This runs after growEquip is assigned above, because FreshAttribute reads that field.
        FreshAttribute();
        starComponent.FreshStars(growEquip.instEquip.starLev);
        if (baoshiCount != null)
        {
            // Shows the result of GetBaoshiLevs with a leading plus, so 3 becomes +3.
            baoshiCount.text = "+" + growEquip.GetBaoshiLevs();
            baoshiCount.color = Color.white;            
        }
        if (gongmingLev != null)
        {
            // This text is always emptied and reset to white here; this method writes no level
            // text into it.
            gongmingLev.text = string.Empty;
            gongmingLev.color = Color.white;
        }
        if (drop != null)
        {
            drop.text = growEquip.modelData.drop;
        }
        if (storyDetail != null)
        {
            storyDetail.text = growEquip.modelData.story;
        }
    }
}
