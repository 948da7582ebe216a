/*
 * Represents one girl in the collection row and redraws itself from player data. girlModel and gg
 * are looked up by girlId on every read, so FreshUI reflects the current dictionary and owned
 * heroes. Init must set the id and the click callback before any refresh or click.
 */
using System;
using Grow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MILAREL.UI;

public class SelectGirlItem : MonoBehaviour, IPointerClickHandler
{
    public string girlId { get; set; }

    public CommonModelComponent commonComponent;
    public Text suipianNum;
    public StarComponent starComponent;
    public RedTipBtn redTipBtn;
    private Action<SelectGirlItem> onClick;

    public DictHeroHero.Model girlModel
    {
        get { return DictDataManager.Instance.dictHeroHero.GetModel(girlId); }
    }

    public Grow.GrowHero gg
    {
        get { return GrowFun.Ins.growFullPlayer.GetGrowHero(girlId); }
    }

    public void Init(Action<SelectGirlItem> onClickHeroItem,string _girlId)
    {
        onClick = onClickHeroItem;
        girlId = _girlId;
        commonComponent.SetGirlPic(girlModel);
        FreshUI();
    }

    public void FreshUI()
    {
        var growGood =     GrowFun.Ins.growFullPlayer.GetGrowGood(girlModel.star_up_good_id);
        int num = 0; 
        if (growGood != null)
        {
            num = growGood.instGood.goodNum;
        } 
        else
        {
            num = 0;
        }
        // 未解锁
        if (gg == null)
        {
            // For an unowned girl: shows fragments as owned over cost, such as 12/30, no stars and
            // a dark portrait, plus a red tip when CanSummon allows it.
            suipianNum.text = num + "/" + girlModel.summon_cost_good_num;
            starComponent.ClearStars();
            if (Grow.GrowHero.CanSummon(girlModel.id))
            {
                redTipBtn.gameObject.SetActive(true);
            }
            else
            {
                redTipBtn.gameObject.SetActive(false);
            }
            commonComponent.texture.color = Color.black;
        }
        else
        {
            // For an owned girl: stars follow starLev, and the fragment text, red tip and tint are
            // reset.
            starComponent.FreshStars(gg.instHero.starLev);
            suipianNum.text = string.Empty;
            redTipBtn.gameObject.SetActive(false);
            
            commonComponent.texture.color = Color.white;
        }
    }

    public void ClearUI()
    {
         starComponent.ClearStars();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick(this);
    }

    public void SelectItem()
    {
        // Highlighting relies on a child object named select. If that child is missing, Find
        // returns null and this throws.
        this.transform.Find("select").gameObject.SetActive(true);
    }

    public void UnSelectItem()
    {
        this.transform.Find("select").gameObject.SetActive(false);
    }
     
}
