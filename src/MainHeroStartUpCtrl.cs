/*
 * Shows a hero's star count and star-up fragment progress, with a red tip, and forwards the
 * star-up click to the callback set by SetCallBack.
 */
using Com.Communication;
using Grow;
using System;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MainHeroStartUpCtrl : MonoBehaviour
{
    public Slider slider;
    public StarComponent starComponent;
    public Text startNeed;
    public GameObject startupBtn;
    public GameObject starupRedTip;
    public string currentHeroId;
    public Action onClickStarBtn;

    void Awake()
    {
        // Invokes onClickStarBtn without a null check, so SetCallBack must run before the button
        // is clicked.
        UGUIEventListener.Get(startupBtn).onClick += (GameObject go) =>
        {
            onClickStarBtn();
        };
    }

    public void SetCallBack(Action _onClickStarBtn)
    {
        onClickStarBtn = _onClickStarBtn;
    }

    public GrowHero growData
    {
        get { return GrowFun.Ins.growFullPlayer.GetGrowHero(currentHeroId); }
    }

    public DictHeroHero.Model modelData
    {
        get { return DictDataManager.Instance.dictHeroHero.GetModel(currentHeroId); }
    }

    public void ShowHero(string currentHeroId)
    {
        // The panel is activated here and hidden only by Hide.
        gameObject.SetActive(true);
        this.currentHeroId = currentHeroId;

        starComponent.FreshStars(growData.instHero.starLev);
        starupRedTip.SetActive(growData.heroStarTip);
        // The fragment good id comes from the hero's dictionary model; a null result means the
        // player owns none of it.
        var goodData = GrowFun.Ins.growFullPlayer.GetGrowGood(modelData.star_up_good_id);
        var startUpData = growData.starModel;
        float val = 0;
        if (goodData != null)
        {
            startNeed.text = goodData.instGood.goodNum + "/" + startUpData.suipian;
            // Example: 15 fragments owned of 30 needed gives a slider value of 0.5.
            val = goodData.instGood.goodNum * 1.0f / startUpData.suipian;
        }
        else
        {
            startNeed.text = "0/" + startUpData.suipian;
            val = 0;
        }

        slider.value = val;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ClearUI()
    {
        starComponent.ClearStars();
    }
}
