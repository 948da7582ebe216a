/*
 * Hosts the hero preview: a base panel plus three tab panels (attributes, skills, source) switched
 * by toggles. DoLoad gathers the toggles once. DoOpen reads the heroId option, fills all four
 * panels at once and selects the first tab, so later toggle changes only swap which panel is
 * active. DoClose forwards to every panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using DG.Tweening;
using System;
using MILAREL.UI;

public class PreViewHeroPage : UIPage
{
    /// <summary>
    /// 属性
    /// </summary>
    public PreViewHeroAttributeSubNode preViewHeroAttribtueSub;

    /// <summary>
    /// 技能
    /// </summary>
    public PreViewHeroSkillSubNode preViewHeroSkillSubNode;

    /// <summary>
    /// 出处
    /// </summary>
    public PreViewHeroProduceSubNode preiViewHeroProduceSubNode;

    /// <summary>
    /// 基础
    /// </summary>
    public PreViewHeroBaseSubNode preViewHeroBaseSubNode;

    /// <summary>
    /// toggle GRoup
    /// </summary>
    public ToggleGroup toggleGroup;

    /// <summary>
    ///所有Toggle选择器
    /// </summary>
    private List<ToggleHelper> togglerHelpers;

    /// <summary>
    /// 当前选择的toggle
    /// </summary>
    private ToggleHelper currentToggle;

    /// <summary>
    /// 英雄id
    /// </summary>
    private string heroId;

    /// <summary>
    /// model
    /// </summary>
    public DictHeroHero.Model heroModel
    {
        get
        {
            return null;
        }
    }

    #region life circle

    public override void DoLoad()
    {
        togglerHelpers = new List<ToggleHelper>();
        // Collects the ToggleHelpers under the group, inactive ones included, in hierarchy order;
        // that order decides which tab index each toggle maps to in FreshPage.
        toggleGroup.GetComponentsInChildren(true, togglerHelpers);
        foreach (var toggle in togglerHelpers)
        {
            // Every toggle starts off and reports its changes through OnValueChanged.
            toggle.SetOff();
            toggle.toggleCallBack = OnValueChanged;
        }
    }

    private void OnValueChanged(ToggleHelper th,bool isOn)
    {
        // Only the toggle being switched on acts; the off event from the previously selected
        // toggle is ignored.
        if (isOn)
        {
            MILARELDebug.LogWarning("index:" + th.name + " ison:" + isOn);
            currentToggle = th;
            FreshPage();
        }
    }

    protected override void DoOpen()
    {
        heroId = GetOptionValue("heroId");
        preViewHeroAttribtueSub.ShowHero(heroId);
        preViewHeroSkillSubNode.ShowHero(heroId);
        preiViewHeroProduceSubNode.ShowHero(heroId);
        preViewHeroBaseSubNode.ShowHero(heroId);
        // OnValueChanged is also called directly, so the first tab is shown whether or not SetOn
        // raises the callback.
        togglerHelpers[0].SetOn();
        OnValueChanged(togglerHelpers[0], true);
    }

    protected override void DoClose()
    {
        preViewHeroAttribtueSub.DoClose();
        preViewHeroSkillSubNode.DoClose();
        preiViewHeroProduceSubNode.DoClose();
        preViewHeroBaseSubNode.DoClose();
    }

    #endregion

    #region private method
    private void HideSubNodes()
    {
        preViewHeroAttribtueSub.gameObject.SetActive(false);
        preViewHeroSkillSubNode.gameObject.SetActive(false);
        preiViewHeroProduceSubNode.gameObject.SetActive(false);
    }

    private void FreshPage()
    {
        // Hides all three tab panels, then shows the one at the current toggle's list index; the
        // base panel is never touched. An index outside 0 to 2 leaves every tab hidden.
        HideSubNodes();
        switch (togglerHelpers.IndexOf(currentToggle))
        {
            case 0:
                preViewHeroAttribtueSub.gameObject.SetActive(true);
                break;
            case 1:
                preViewHeroSkillSubNode.gameObject.SetActive(true);
                break;
            case 2:
                preiViewHeroProduceSubNode.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    #endregion
}
