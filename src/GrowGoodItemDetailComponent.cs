/*
 * Shows a good's type, name, source text and story, with a detail button that is visible only for
 * goods of type suipian. FreshUI must store goodId first, because the gg property looks the good
 * up again by that id on every access.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

/// <summary>
/// 物品详情
/// </summary>
public class GrowGoodItemDetailComponent : CommonModelComponent
{
    public Text goodtypeName;
    public Text goodName;
    public Text drop;//获取途径
    public Text storyDetail;//故事详情
    [SerializeField]
    public GameObject suipianDetailBtn;
    string goodId;
    void Awake()
    {
        // The handler reads gg at click time, so it acts on whatever goodId the last FreshUI
        // stored.
        UGUIEventListener.Get(suipianDetailBtn).onClick = go => LookGoodSuiPian();
    }
    void LookGoodSuiPian()
    {
        if (gg.modelData.good_type == DictGoodTypeEnum.suipian.ToString())
        {
            // Opens the hero preview for the hero named in suit_hero_id, starting from the
            // button's position.
            MILAREL.UI.UIPageManager.Instance.OpenPage("PreViewHeroPage", "heroId=" + gg.modelData.suit_hero_id, suipianDetailBtn.transform.position);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.girl_suipian.ToString())
        {
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.equip_suipian.ToString())
        {
        }
    }
    public Grow.GrowGood gg
    {
        get
        {
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowGood(goodId);
        }
    }
    //初始化物品面板
    public void FreshUI(string goodId)
    {
        this.goodId = goodId;
        // The button is shown only for suipian goods; every other type hides it.
        if (gg.modelData.good_type == DictGoodTypeEnum.suipian.ToString())
        {
            suipianDetailBtn.SetActive(true);
        }
        else
        {
            suipianDetailBtn.SetActive(false);
        }
        // The texts come from the dictionary model for this id, not from gg.modelData.
        DictGood.Model goodModel = DictDataManager.Instance.dictGood.GetModel(goodId);
        SetOut(goodModel);
        goodtypeName.text = LanguageUtil.Get(goodModel.good_type);
        goodName.text = goodModel.good_name;
        storyDetail.text = goodModel.story;
        drop.text = goodModel.good_produce;
    }
    public void ClearUI()
    {
        goodtypeName.text = string.Empty;
        goodName.text = string.Empty;
        drop.text = string.Empty;
        storyDetail.text = string.Empty;
        suipianDetailBtn.SetActive(false);
    }
}
