/*
 * Fills an equipment detail panel from the equip dictionary entry for one id. FreshUI looks the
 * entry up and hands it to the shared model component for the icon. It then writes the type, drop,
 * colored name and story text, rebuilds the attribute rows and shows zero stars. Attribute rows
 * are pooled copies of one hidden template placed under the grid. Every rebuild first gives all
 * rows back to the pool, then takes one row per positive stat and resizes the grid to fit. CLearUI
 * empties the same pieces without any lookup.
 */
using UnityEngine;
using UnityEngine.UI;


public class EquipItemDetailComponent : MonoBehaviour
{
    public CommonModelComponent commonModelComponent;
    public Text equiptypeName;
    public Text equipDetailInfo;
    public Text storyDetail;
    public Text drop;
    public GridLayoutGroup atributeGrid;
    /// <summary>
    /// Template for the attribute rows; if none is assigned in the scene, Awake makes one from the
    /// grid's first child.
    /// </summary>
    public HeroAttributeItem attributeItem;

    public StarComponent starComponent;

    /// <summary>
    /// Rows taken with GetTaskItem stay owned by the pool, and Hide hands them all back, so rows
    /// are reused across refreshes instead of piling up.
    /// </summary>
    UIItemPoolCtrl<HeroAttributeItem> pool = new UIItemPoolCtrl<HeroAttributeItem>();

    /// <summary>
    /// Runs before any refresh. When the template is unassigned, the grid must already have a
    /// child, or GetChild throws. The template itself is hidden so that only pooled copies are
    /// visible.
    /// </summary>
    void Awake()
    {
        if (attributeItem == null)
        {
            var child0 = atributeGrid.transform.GetChild(0);
            attributeItem = child0.gameObject.AddComponent<HeroAttributeItem>();
        }

        attributeItem.gameObject.SetActive(false);
    }

    void ClearAttributes()
    {
        pool.Hide();
    }

    /// <summary>
    /// Only the drop label is null-checked; the stars, story label and grid must be assigned.
    /// </summary>
    public void CLearUI()
    {
        ClearAttributes();
        starComponent.ClearStars();
        if (drop!=null)
        {
            drop.text = string.Empty;
        }
        storyDetail.text = string.Empty;
    }

    /// <summary>
    /// Adds one row, in a fixed order, for each stat above zero, so zero or negative stats are
    /// skipped. Flat stats print with two decimals, so 12.5 becomes 12.50. Ratio stats are stored
    /// as fractions and print times 100 with a percent sign, so 0.125 becomes 12.50%. Each label
    /// comes from LanguageUtil by key.
    /// </summary>
    protected void FreshAttribute(DictEquipEquip.Model model)
    {
        ClearAttributes();

        Text item = null;
        // Counts the rows added so the grid can be sized to them at the end.
        int attributeNum = 0;

        if (model.phy_attack > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("phy_attack")+":"+model.phy_attack.ToString("F02");
            attributeNum++;
        }
        if (model.mag_attack > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("mag_attack") + ":" + model.mag_attack.ToString("F02");
            attributeNum++;
        }
        if (model.pyh_def > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("pyh_def") + ":" + model.pyh_def.ToString("F02");
            attributeNum++;
        }
        if (model.mag_def > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("mag_def") + ":" + model.mag_def.ToString("F02");
            attributeNum++;
        }
        if (model.add_maxhp > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("hp") + ":" + model.add_maxhp.ToString("F02");
            attributeNum++;
        }
        if (model.add_maxmp > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("mp")+":" + model.add_maxmp.ToString("F02");
            attributeNum++;
        }
        if (model.shenfa > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("shenfa")+":" + model.shenfa.ToString("F02");
            attributeNum++;
        }
        if (model.jinggu > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("jingu")+":" + model.jinggu.ToString("F02");
            attributeNum++;
        }
        if (model.neili > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("neili") + ":" + model.neili.ToString("F02");
            attributeNum++;
        }
        if (model.weapon_facor > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("weaponFactor") + ":" + model.weapon_facor.ToString("F02");
            attributeNum++;
        }
        // This stat and the next three are fractions shown as percentages.
        if (model.xixue_factor > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("xixue_factor") + ":" + (model.xixue_factor*100).ToString("F02")+"%";
            attributeNum++;
        }
        if (model.miss_radio > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("miss_radio") + ":" + (model.miss_radio * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (model.crit_radio > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("crit_radio") + ":" + (model.crit_radio * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (model.crit_dmg_percent > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("crit_dmg_percent") + ":" + (model.crit_dmg_percent * 100).ToString("F02") + "%";
            attributeNum++;
        }
        if (model.unxuanyun > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("unxuanyun") + ":" + model.unxuanyun.ToString("F02");
            attributeNum++;
        }

        if (model.unjinggu > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("unjinggu") + ":" + model.unjinggu.ToString("F02");
            attributeNum++;
        }

        if (model.unhunshui > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("unhunshui") + ":" + model.unhunshui.ToString("F02");
            attributeNum++;
        }

        if (model.unfengyin > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("unfengyin") + ":" + model.unfengyin.ToString("F02");
            attributeNum++;
        }
        if (model.unjinfa > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("unjinfa") + ":" + model.unjinfa.ToString("F02");
            attributeNum++;
        }

        if (model.unmeihuo > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("unmeihuo") + ":" + model.unmeihuo.ToString("F02");
            attributeNum++;
        }

        // The height allows one cell plus spacing per row, which fits a single-column grid: 3 rows
        // with cell height 30 and spacing 5 give 105.
        var rectTransform = atributeGrid.GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, (atributeGrid.cellSize.y + atributeGrid.spacing.y) * attributeNum);
    }

    /// <summary>
    /// All text comes from one dictionary lookup by id, and the icon is handed to the shared model
    /// component through SetOut.
    /// </summary>
    public void FreshUI(string equipId)
    {
        DictEquipEquip.Model model = DictDataManager.Instance.dictEquipEquip.GetModel(equipId);
        commonModelComponent.SetOut(model);
        string equipType = string.Empty;
        // Uses the sub type when it is set, otherwise the main type; the label is the quality text
        // followed by the localized type.
        if (!string.IsNullOrEmpty(model.equip_sub_type))
        {
            equipType = LanguageUtil.Get(model.equip_sub_type);
        }
        else
        {
            equipType = LanguageUtil.Get(model.equip_type);
        }
        equiptypeName.text = model.qulity_desc + equipType;
        if (drop!=null)
        {
            drop.text = model.drop;
        }
        // The name is wrapped in a rich-text color chosen from the quality value.
        equipDetailInfo.text = RichTextUtil.AddColor(model.name, model.qulity);
        storyDetail.text = model.story;
        FreshAttribute(model);
        // Equipment always shows zero stars here.
        starComponent.FreshStars(0);
    }
}
