/*
 * Fills the base panel of the hero preview with portrait, quality, name, summon fragment progress,
 * sect and hero type. ShowHero must store the id before anything else, because modelData looks the
 * hero up from that field on every access and ShowMenPaiInfo reads it too. DoClose has nothing to
 * undo.
 */
using UnityEngine;
using MILAREL;
using Battle.Logic;
using UnityEngine.UI;

public class PreViewHeroBaseSubNode : MonoBehaviour
{
    /// <summary>
    /// 资质
    /// </summary>
    public Text qulityInfo;

    /// <summary>
    /// 等级
    /// </summary>
    public Text levAndNameInfo;

    /// <summary>
    /// 星级需求
    /// </summary>
    public Slider suipianNum;

    /// <summary>
    /// 星级
    /// </summary>
    public Text startNeed;

    /// <summary>
    /// 门派
    /// </summary>
    public Image menpai;     

    /// <summary>
    /// 门派
    /// </summary>
    public Text menpaiText;

    /// <summary>
    /// 职业
    /// </summary>
    public Text heroTypeText;

    /// <summary>
    /// 头像
    /// </summary>
    public RawImage pic;

    /// <summary>
    /// 英雄id
    /// </summary>
    private string heroId;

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

    

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="heroId"></param>
    public void ShowHero(string heroId)
    {
        this.heroId = heroId;
        // The portrait texture is loaded from the HeroPic folder by the hero's resource name.
        this.pic.texture = TextureManager.Instance.GetMainTex("HeroPic/" + modelData.resoure_name);
        qulityInfo.text = RichTextUtil.AddColor( modelData.qulity + "资质",modelData.qulity);
        // The level shown is always 0, in blue, followed by the name in its quality color.
        levAndNameInfo.text = RichTextUtil.AddColor("0级 ", ColorUtil.Color_Blue) + RichTextUtil.AddColor(modelData.name, modelData.qulity);
        // Summon progress counts the player's stock of the hero's star-up item; a player without
        // that item counts as 0.
        Grow.GrowGood growGood = Grow.GrowFun.Ins.growFullPlayer.GetGrowGood(modelData.star_up_good_id);
        int currentGoodNum = 0;
        if (growGood != null)
        {
            currentGoodNum = growGood.instGood.goodNum;
        }
        startNeed.text = currentGoodNum + "/" + modelData.summon_cost_good_num;
        // Multiplying by 1f forces float division, so holding 3 against a cost of 10 gives a
        // slider value of 0.3 rather than integer 0.
        suipianNum.value = currentGoodNum * 1f / modelData.summon_cost_good_num;
        ShowMenPaiInfo();
    }

    /// <summary>
    /// 显示门派信息
    /// </summary>
    private void ShowMenPaiInfo()
    {
        DictMenpaiMenpaiData.Model menpaiModel = DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(modelData.menpai);
        // A sect id missing from the sect dictionary hides both icon and text. Otherwise both are
        // re-enabled, because a previously shown hero may have hidden them. The hero type name is
        // set in either case.
        if (menpaiModel == null)
        {
            menpai.enabled = false;
            menpaiText.enabled = false;
        }
        else
        {
            menpai.enabled = true;
            menpaiText.enabled = true;
            menpaiText.text = menpaiModel.name;
            menpai.sprite = SpritePackerManager.Instance.GetSprite("MenPaiUI", menpaiModel.icon);
        }
        
        heroTypeText.text = DictDataManager.Instance.dictHeroHeroType.GetModel(modelData.hero_type).name;
    }

   

    /// <summary>
    /// 关闭
    /// </summary>
    public void DoClose()
    {
    }
}
