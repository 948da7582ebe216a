/*
 * Hosts a hero screen made of a collection control that lists heroes and a toggle group whose
 * first four toggles switch between four child sub-pages added in DoLoad. The selected hero is
 * held only as currentHeroId; heroModel and growHero look it up again on every access.
 * DoMoveInScreen resets the toggles to the first one and picks the hero from the heroId option or
 * the main hero. ShowHero then re-applies the current toggle so the visible child page follows the
 * new hero. Clicking a hero the player does not own offers a summon when enough fragments are
 * held.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using MILAREL.UI;
using Grow;
using System;
using DG.Tweening;

public class MainHeroSubPage : UISubPage
{
    public MainHeroCollectCtrl collectCtrl;
    public ToggleGroup tg;
    List<ToggleHelper> toggles;
    ToggleHelper currentToggle;
    public Text heroName;
    public GameObject childTrans;
    public string currentHeroId;
    /// <summary>
    /// Reads through growHero, so currentHeroId must name a hero the player owns; OnClickHeroItem
    /// calls ShowHero only for owned heroes.
    /// </summary>
    public DictHeroHero.Model heroModel { get { return this.growHero.modelData; } }
    public GrowHero growHero
    {
        get
        {
            return GrowFun.Ins.growFullPlayer.GetGrowHero(currentHeroId);
        }
    }
    /// <summary>
    /// 刷新英雄收集列表状态
    /// </summary>
    public void FreshCollectionHeros()
    {
        FreshHeroRedTips();
        this.collectCtrl.FreshHeros();
    }

    /// <summary>
    /// Toggle 0 shows the equip tip, 1 the star or level tip, 2 the skill tip and 3 the point tip.
    /// This needs at least four toggles, each carrying a RedTipBtn.
    /// </summary>
    void FreshHeroRedTips()
    {
        if (growHero.heroEquipTip)
        {
            toggles[0].GetComponent<RedTipBtn>().redTip.SetActive(true);
        }
        else
        {
            toggles[0].GetComponent<RedTipBtn>().redTip.SetActive(false);
        }

        if (growHero.heroStarTip||growHero.heroLevTip)
        {
            toggles[1].GetComponent<RedTipBtn>().redTip.SetActive(true);
        }
        else
        {
            toggles[1].GetComponent<RedTipBtn>().redTip.SetActive(false);
        }
        if (growHero.heroSkillTip)
        {
            toggles[2].GetComponent<RedTipBtn>().redTip.SetActive(true);
        }
        else
        {
            toggles[2].GetComponent<RedTipBtn>().redTip.SetActive(false);
        }
        if (growHero.heroPointTip)
        {
            toggles[3].GetComponent<RedTipBtn>().redTip.SetActive(true);
        }
        else
        {
            toggles[3].GetComponent<RedTipBtn>().redTip.SetActive(false);
        }
    }

    public void ShowHero(string id)
    {
        currentHeroId = id;
        heroName.text = heroModel.name;
        this.collectCtrl.SelectHero(id);
        // Re-runs the handler for the current toggle so its child page reloads for the newly
        // chosen hero.
        OnValueChanged(currentToggle, true);
    }
    protected override void DoResume(UIPage coverPage)
    {
        ShowHero(currentHeroId);
        FreshCollectionHeros();
    }

    public override void DoMoveInScreen()
    {

        // Every toggle except the first is turned off before the first is turned on, so the screen
        // always reopens on the detail tab.
        for (int i = 1; i < toggles.Count; i++)
        {
            toggles[i].SetOff();
        }
        toggles[0].SetOn();
        currentToggle = toggles[0];
        collectCtrl.OnMoveInScreen(GrowFun.Ins.selfPid);
        // An explicit heroId option wins; without one, the main hero is shown.
        string heroId = GetOptionValue("heroId");
        if (string.IsNullOrEmpty(heroId))
        {
            heroId = GrowFun.Ins.growFullPlayer.mainHero.instHero.heroId;
        }
        ShowHero(heroId);
        FreshCollectionHeros();
        string openType= GetOptionValue("openType");
        // An openType of summonHero plays the summon effects on arrival.
        if (openType == "summonHero")
        {
            SummonSuccessEffect();
        }
        
    }

    public override void DoMoveOutScreen()
    {
        collectCtrl.OnMoveOutScreen();
        base.DoMoveOutScreen();
    }
    protected override void DoClose()
    {
        base.DoClose();
    }

    protected override void DoOpen()
    {
        base.DoOpen();
    }
    protected override void DoLoad()
    {
        base.DoLoad();
        collectCtrl.onClick = OnClickHeroItem;
        currentHeroId = GrowFun.Ins.growFullPlayer.mainHero.instHero.heroId;
        toggles = new List<ToggleHelper>();
        // Includes inactive toggles; their hierarchy order sets the indexes that OnValueChanged
        // switches on.
        tg.GetComponentsInChildren<ToggleHelper>(true, toggles);
        for (int i = 0; i < toggles.Count; i++)
        {
            toggles[i].GetComponent<RedTipBtn>().redTip.SetActive(false);
            // Every toggle routes to OnValueChanged, which does nothing when isOn is false.
            toggles[i].toggleCallBack = (go,arg0) =>
             {
                 OnValueChanged(go, arg0);
                 return;
             };
        }
        

        currentToggle = toggles[0];
        // All four child pages share childTrans as their parent; each is shown through
        // MoveInSubPage by its type.
        this.AddSubChild<MainHeroDetailSubPage>("ui/subpages/manherosub/MainHeroDetailSubPage", childTrans);
        this.AddSubChild<MainHeroAdvanceSubPage>("ui/subpages/manherosub/MainHeroAdvanceSubPage", childTrans);
        this.AddSubChild<MainHeroSkillSubPage>("ui/subpages/manherosub/MainHeroSkillSubPage", childTrans);
        this.AddSubChild<MainHeroAttributeSubPage>("ui/subpages/manherosub/MainHeroAttributeSubPage", childTrans);
    }



    void  OnValueChanged(ToggleHelper th, bool isOn)
    {
        if (isOn)
        {
            MILARELDebug.LogWarning("index:"+th.name + " ison:" + isOn);
            // IndexOf gives -1 for a toggle not in the list, which falls to the default case and
            // does nothing.
            int index = toggles.IndexOf(th);
            currentToggle = th;

            switch (index)
            {
                case 0:
                    ShowHeroDetail();
                    break;
                case 1:
                    ShowHeroAdvance();
                    break;
                case 2:
                    ShowHeroSkill();
                    break;
                case 3:
                    ShowHeroAttributeDetail();
                    break;
                case 4:
                    UIBoxManager.Instance.CreatePopMessage("暂未开放");
                    break;
                case 5:
                    UIBoxManager.Instance.CreatePopMessage("暂未开放");
                    break;
                default:
                    break;
            }
        }
    }

    void ShowHeroAdvance()
    {
        this.MoveInSubPage<MainHeroAdvanceSubPage>(true, string.Empty);
    }
    void ShowHeroDetail()
    {
        // Only the detail page receives the owner pid and hero id as options; the others get an
        // empty option string.
        this.MoveInSubPage<MainHeroDetailSubPage>(true,"pid="+ growHero.fullPlayer.instPlayer.id + "&heroId="+ currentHeroId);
    }
    void ShowHeroSkill()
    {
        this.MoveInSubPage<MainHeroSkillSubPage>(true, string.Empty);
    }

    void ShowHeroAttributeDetail()
    {
        this.MoveInSubPage<MainHeroAttributeSubPage>(true, string.Empty);
    }

    void OnClickHeroItem(SelectHeroItem obj)
    {
        
        // A null growHero means the hero is not owned. Fragments of star_up_good_id are compared
        // with summon_cost_good_num, so holding 30 of 50 shows the shortage message instead of a
        // prompt.
        if (obj.growHero == null)
        {
            GrowGood good = GrowFun.Ins.growFullPlayer.GetGrowGood(obj.model.star_up_good_id);
            int num = 0;
            if (good != null)
            {
                num = good.instGood.goodNum;
            }
            else
            {
                num = 0;
            }

            if (num >= obj.model.summon_cost_good_num)
            {
                UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "是否召唤英雄:" + obj.model.name, (bool bo) =>
                {
                    if (bo)
                    {
                        SummonHero(obj.model);
                    }
                }, false);
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage("碎片不足，无法召唤英雄："+obj.model.name);
            }
            
        }
        else
        {
            ShowHero(obj.model.id);
            FreshHeroRedTips();
        }
    }

    private void SummonHero(DictHeroHero.Model model)
    {
        
        // After the server confirms, the summoned hero is shown, the list and red tips are
        // refreshed and the effects play.
        NetHeroUtil.HeroSummon(model.id, (heroId) =>
        {
            ShowHero(model.id);
            FreshCollectionHeros();
            SummonSuccessEffect();
        });
    }


    void SummonSuccessEffect()
    {
        SoundManager.Instance.PlayClip("audio/ui/Get_Hero");
        UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxijuexing");
        UIBoxManager.Instance.CreateUIParticle("effect/mf_huodexinyingxiong_texiao", this.transform);
    }




    public void ExchangeFormationBtn()
    {
        UIPageManager.Instance.OpenPage("SetFormationPage", string.Empty);

    }

}
