/*
 * Coordinates the girl screen. The collection row reports clicks to OnClickItem, which plays a
 * random voice line and makes that girl current. FreshUI then refreshes the row, the selection
 * highlight and the detail panel, and shows either the star-up control or the summon button.
 * Summon and star-up both go through NetHeroUtil and refresh everything in their callbacks, adding
 * sound and particle effects.
 */
using System;
using Com.Communication;
using ProtoBuf;
using Grow;
using UnityEngine;
using MILAREL.UI;

public class MainGirlSubPage : UISubPage
{
    public GirlCollectionCtrl girlCollectionCtrl;
    public GirlDetailCtrl girlDetailCtrl;
    public MainHeroStartUpCtrl starUpCtrl;
    public GameObject summonHeroBtn;

    protected override void DoLoad()
    {
        base.DoLoad();
        girlCollectionCtrl.Init(OnClickItem);
        starUpCtrl.SetCallBack(OnGirlStarUp);
        UGUIEventListener.Get(summonHeroBtn).onClick = OnSummonHero;
    }

    void OnClickItem(SelectGirlItem girl)
    {
        
        // play sound
        if (girl.girlModel.audio_clip.Count > 0)
        {
            // Picks one of the girl's clips by random index. A clip that fails to load is simply
            // not played.
            var randomIndex = GrowFun.Ins.randomUtil.Range(0, girl.girlModel.audio_clip.Count);
            var audioClip = AssetLoaderManager.Instance.LoadResourceBlock("audio/girl/" + girl.girlModel.audio_clip[randomIndex]) as AudioClip;
            if (audioClip != null)
            {
                // Stop cuts off the previous voice before the new one starts.
                girlCollectionCtrl.girlSource.Stop();
                girlCollectionCtrl.girlSource.PlayOneShot(audioClip);
            } 
        }
        
        currentGirl = girl;
        FreshUI();
    }

    public SelectGirlItem currentGirl { get; set; }
    public override void DoMoveInScreen()
    {
        // Selects the first item, so DoOpen must already have filled gridItems with at least one
        // girl.
        currentGirl = girlCollectionCtrl.gridItems[0];
        FreshUI();
    }

    void FreshUI()
    {
        // Needs currentGirl set, which OnClickItem or DoMoveInScreen does first.
        girlCollectionCtrl.FreshUI();
        girlCollectionCtrl.SelectHero(currentGirl);
        girlDetailCtrl.ShowGirl(currentGirl);
        FreshInstUI();
    }

    void FreshInstUI()
    {
        // Ownership decides the bottom control: the star-up control for an owned girl, the summon
        // button otherwise.
        var gg = GrowFun.Ins.growFullPlayer.GetGrowHero(currentGirl.girlId);
        if (gg != null)
        {
            starUpCtrl.ShowHero(currentGirl.girlId);
            summonHeroBtn.SetActive(false);
        }
        else
        {
            starUpCtrl.Hide();
            summonHeroBtn.SetActive(true);
        }
    }

    protected override void DoResume(UIPage coverPage)
    {
        // A resume redraws without reselecting, so currentGirl stays as it was.
        girlCollectionCtrl.Resume();
        girlDetailCtrl.Resume();
        FreshInstUI();
    }
    
    protected override void DoOpen()
    {
        girlCollectionCtrl.DoOpen();
    }

    protected override void DoClose()
    {
        girlCollectionCtrl.DoClose();
    }

    private void OnSummonHero(GameObject go)
    {
        // Fragments are the good named by star_up_good_id, and having none counts as zero.
        // Summoning needs at least summon_cost_good_num of them, so 30 owned against a cost of 30
        // passes.
        var growGood = GrowFun.Ins.growFullPlayer.GetGrowGood(currentGirl.girlModel.star_up_good_id);
        int num = 0;
        if (growGood != null)
        {
            num = growGood.instGood.goodNum;
        }
        else
        {
            num = 0;
        }
        if (num >= currentGirl.girlModel.summon_cost_good_num)
        {
            UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消",
                "是否采访红颜:" + currentGirl.girlModel.name, (bo) =>
                {
                    if (bo)
                    {
                        // The confirm callback reads currentGirl when the box closes, so it uses
                        // whichever girl is current at that moment.
                        SummonHero(currentGirl.girlModel);
                    }
                }, false
            );
        }
        else
        {
            UIBoxManager.Instance.CreatePopMessage("碎片不足，无法采访红颜：" + currentGirl.girlModel.name);
        }
    }

    void SummonHero(DictHeroHero.Model model)
    {
        NetHeroUtil.HeroSummon(model.id, (heroId) =>
        {
            FreshUI(); 
            SoundManager.Instance.PlayClip("audio/ui/Get_Hero");
            UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxijuexing");
            UIBoxManager.Instance.CreateUIParticle("effect/mf_huodexinyingxiong_texiao",  this.transform);
        });
    }

    
    void OnGirlStarUp()
    { 
        // The attribute is read before the request, so the callback can pass it to Des on the
        // post-star-up value and show the result.
        var beforeNormalAttribute = currentGirl.gg.normalAttribute;
        NetHeroUtil.HeroStarLevUp(currentGirl.girlModel.id , (heroId) =>
        { 
            var afterNormalAttribute = currentGirl.gg.normalAttribute;
            afterNormalAttribute.Des(beforeNormalAttribute);
            FreshUI();
            SoundManager.Instance.PlayClip("audio/ui/hero_up");
            UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxishengxin");
            UIBoxManager.Instance.CreateUIParticle("effect/ui_shengjiechenggong", starUpCtrl.startupBtn.transform);
            UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(afterNormalAttribute));
        });
    }
    
     
  
}
