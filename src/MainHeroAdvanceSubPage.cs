/*
 * Hero advancement sub page that combines the detail, attribute, star-up and level-up controllers
 * for the hero chosen on the owning MainHeroSubPage. DoLoad wires the level-up and star-up
 * callbacks once. ShowHero redraws all four controllers and runs both when the page moves on
 * screen and when it resumes after a covering page closes. DoClose clears all four.
 */
using Com.Communication;
using Grow;
using UnityEngine;
using MILAREL.UI;
using ProtoBuf;

public class MainHeroAdvanceSubPage : UISubPage
{
    public MainHeroDetailInterationCtrl detailCtrl;
    public HeroAttributeCtrl attributeCtrl;
    public MainHeroStartUpCtrl starUpCtrl;
    public MainHeroLevelUpCtrl levelUpCtrl;

    /// <summary>
    /// Read through owner on every access, so owner must be a MainHeroSubPage.
    /// </summary>
    public DictHeroHero.Model modelData
    {
        get
        {
            return (owner as MainHeroSubPage).heroModel;
        }
    }
    public GrowHero growData
    {
        get
        {
            return GrowFun.Ins.growFullPlayer.GetGrowHero(modelData.id);
        }
    }

    protected override void DoLoad()
    {
        levelUpCtrl.SetCallBack(() =>
                                {
                                    UIPageManager.Instance.OpenPage("EatExpPage",
                                        "heroId=" + modelData.id, levelUpCtrl.levelupBtn.transform.position);
                                },
            () =>
            {
                if (growData.instHero.level >= GrowFun.maxHeroLevel)
                {
                    return;
                }
                if (growData.instHero.level >= GrowFun.Ins.growFullPlayer.playerLev)
                {
                    UIBoxManager.Instance.CreatePopMessage("英雄等级不能大于角色等级哦！");
                    return;
                }
                UIPageManager.Instance.OpenPage("EatExpPage", "heroId=" + modelData.id,
                    levelUpCtrl.levelupBtn.transform.position);
            }
        );
        starUpCtrl.SetCallBack(() =>
        {
            // When the star-up call reports back, the page redraws, refreshes the owner's hero
            // collection, and plays the sound and effects.
            NetHeroUtil.HeroStarLevUp(modelData.id,(string heroId)=> {
                ShowHero();
                (owner as MainHeroSubPage).FreshCollectionHeros();
                SoundManager.Instance.PlayClip("audio/ui/hero_up");
                UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxishengxin");
                UIBoxManager.Instance.CreateUIParticle("effect/ui_shengjiechenggong", starUpCtrl.startupBtn.transform);
            });
        });
    }

    protected override void DoResume(UIPage coverPage)
    {
        ShowHero();
    }

    public override void DoMoveInScreen()
    {
        ShowHero();
    }

    void ShowHero()
    {
        detailCtrl.ShowHero(growData.fullPlayer.instPlayer.id, modelData.id);
        attributeCtrl.ShowHero(growData.fullPlayer.instPlayer.id, modelData.id);
        starUpCtrl.ShowHero(modelData.id);
        levelUpCtrl.ShowHero(modelData.id);
    }

    protected override void DoClose()
    {
        detailCtrl.ClearUI();
        attributeCtrl.ClearUI();
        starUpCtrl.ClearUI();
        levelUpCtrl.ClearUI();
    }
}
