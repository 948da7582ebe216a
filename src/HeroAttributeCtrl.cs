/*
 * Fills a grid with one text row per hero attribute and then resizes the grid to fit those rows.
 * ShowHero stores a player id and a hero id, and the growData and modelData properties look both
 * up again on every read, through GrowFun and the hero dictionary. If the player has no grown
 * record for that hero, the dictionary values are listed as base and _lev pairs. Otherwise the
 * hero's grown values are listed. Both lists take their rows from pool, passing it the hidden
 * template entry and the grid, and skip any value that is not above zero.
 */
using UnityEngine;
using Grow;
using UnityEngine.UI;
using System.Xml.Serialization;


public class HeroAttributeCtrl : MonoBehaviour
{
    /// <summary>
    /// Template row handed to pool for each entry; if left unassigned, Awake builds it from the
    /// grid's first child.
    /// </summary>
    public HeroAttributeItem attributeItem;
    public GridLayoutGroup atributeGrid;

    public long playerUid;
    public string currentHeroId;
    /// <summary>
    /// Supplies the row entries; ClearAttributes calls pool.Hide before each refill so rows from
    /// the previous hero are not left on screen.
    /// </summary>
    UIItemPoolCtrl<HeroAttributeItem> pool = new UIItemPoolCtrl<HeroAttributeItem>();
    /// <summary>
    /// Needs atributeGrid to have at least one child when attributeItem is unassigned, or
    /// GetChild(0) throws. The template is deactivated so it never appears as an attribute row
    /// itself.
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

    /// <summary>
    /// Indexes GrowFun.Ins.players by playerUid, so ShowHero must have set an id that is present in
    /// that collection. A null result means this player has no grown record for the hero.
    /// </summary>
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

    /// <summary>
    /// Both ids are stored before the refresh calls because growData and modelData read these
    /// fields on every access.
    /// </summary>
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

    /// <summary>
    /// Picks the source of the rows: dictionary values when growData is null, grown values
    /// otherwise.
    /// </summary>
    private void ShowInstInfo()
    {
        if (growData == null)
        {
            FreshDictAttribute();
            return;
        }
        FreshAttribute();
    }

    /// <summary>
    /// Lists dictionary values in a fixed order, each base stat followed by its _lev value. Every
    /// row reads as localized name, a colon, and the value formatted with F02. For example, an
    /// attack of 12.5 shows as "attack-name:12.50".
    /// </summary>
    private void FreshDictAttribute()
    {
        ClearAttributes();
        Text item = null;
        int showCount = 0;
        // A value of zero or below gets no row, so showCount ends up counting only the rows
        // actually shown.
        if (modelData.attack > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("attack") + ":" + modelData.attack.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.attack_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("attack_lev") + ":" + modelData.attack_lev.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.defence > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("defence") + ":" + modelData.defence.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.defence_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("defence_lev") + ":" + modelData.defence_lev.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.hp > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("hp") + ":" + modelData.hp.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.hp_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("hp_lev") + ":" + modelData.hp_lev.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.mp > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("mp") + ":" + modelData.mp.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.mp_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("mp_lev") + ":" + modelData.mp_lev.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.shenfa > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("shenfa") + ":" + modelData.shenfa.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.shenfa_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("shenfa_lev") + ":" + modelData.shenfa_lev.ToString("F02");
            item.text = str;
            showCount++;
        }

        if (modelData.jingu > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("jingu") + ":" + modelData.jingu.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.jingu_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("jingu_lev") + ":" + modelData.jingu_lev.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.neili > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("neili") + ":" + modelData.neili.ToString("F02");
            item.text = str;
            showCount++;
        }
        if (modelData.neili_lev > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            string str = LanguageUtil.Get("neili_lev") + ":" + modelData.neili_lev.ToString("F02");
            item.text = str;
            showCount++;
        }

        RectTransform trans = atributeGrid.GetComponent<RectTransform>();

        // Row count is (showCount - 1) / constraintCount + 1 with integer division, treating
        // constraintCount as cells per row. For example, 7 rows with constraintCount 2 gives 6/2+1
        // = 4 rows, so height = 4 × (cellSize.y + spacing.y). With 0 rows, -1/2 truncates to 0, so
        // one row's height is still kept.
        trans.sizeDelta = new Vector2(trans.sizeDelta.x, (atributeGrid.cellSize.y + atributeGrid.spacing.y) * ((showCount - 1)/ atributeGrid.constraintCount + 1));
    }

    /// <summary>
    /// Lists the grown hero's values instead of dictionary values. There are no _lev entries here,
    /// but weaponFactor and attack_speed are added. It uses the same positive-only filter and the
    /// same row-height formula as FreshDictAttribute.
    /// </summary>
    private void FreshAttribute()
    {
        ClearAttributes();
        Text item = null;
        int showCount = 0;
        if (growData.attack > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("attack") + ":" + growData.attack.ToString("F02");
            showCount++;
        }
        if (growData.defence > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("defence") + ":" + growData.defence.ToString("F02");
            showCount++;
        }
        if (growData.hp > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("hp") + ":" + growData.hp.ToString("F02");
            showCount++;
        }
        if (growData.shenfa > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("shenfa") + ":" + growData.shenfa.ToString("F02");
            showCount++;
        }
        if (growData.jingu > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("jingu") + ":" + growData.jingu.ToString("F02");
            showCount++;
        }
        if (growData.neili > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("neili") + ":" + growData.neili.ToString("F02");
            showCount++;
        }
        if (growData.weaponFactor > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("weaponFactor") + ":" + growData.weaponFactor.ToString("F02");
            showCount++;
        }
        if (growData.attack_speed > 0)
        {
            item = pool.GetTaskItem(atributeGrid, attributeItem).item;
            item.text = LanguageUtil.Get("attack_speed") + ":" + growData.attack_speed.ToString("F02");
            showCount++;
        }
        RectTransform trans = atributeGrid.GetComponent<RectTransform>();

        trans.sizeDelta = new Vector2(trans.sizeDelta.x, (atributeGrid.cellSize.y + atributeGrid.spacing.y) * ((showCount - 1) / atributeGrid.constraintCount + 1));
    }

    public void ClearUI()
    {
        ClearAttributes();
    }
}

/// <summary>
/// Pool entry that exposes the Text a row writes into.
/// </summary>
public class HeroAttributeItem : UIItemPool
{
    public Text item;
    private void Awake()
    {
        // Falls back to a Text on the same GameObject. This lets the template that Awake in the
        // controller builds from the grid's first child work without any wiring in the Inspector.
        if (item == null)
        {
            item = GetComponent<Text>();
        }
    }
}
