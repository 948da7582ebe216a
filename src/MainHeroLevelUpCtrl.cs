/*
 * Shows a hero's experience progress toward the next level, plus a red tip when leveling is
 * possible, and forwards the level-up click to a callback set by SetCallBack.
 */
using Com.Communication;
using Grow;
using ProtoBuf;
using System;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MainHeroLevelUpCtrl : MonoBehaviour
{
    public Slider slider;
    public Text startNeed;
    public GameObject levelupBtn;
    public GameObject levelUpRedTip;
    public string currentHeroId;

    public Action onClickLevelBtn;
    public Action onClickyaoshuiBtn;

    void Awake()
    {
            // The handler is added with += and checks for null, so a click before SetCallBack does
            // nothing.
            UGUIEventListener.Get(levelupBtn).onClick += (GameObject go) =>
            {
                if (onClickLevelBtn != null)
                {
                    onClickLevelBtn();
                }
            };
    }

    public void SetCallBack(Action _onClickYaoshuiBtn, Action _onClickLevelBtn)
    {
        onClickLevelBtn = _onClickLevelBtn;
        onClickyaoshuiBtn = _onClickYaoshuiBtn;
    }

    /// <summary>
    /// Looked up afresh on every read, from the local player's heroes, by currentHeroId.
    /// </summary>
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
        this.currentHeroId = currentHeroId;
        // A null levelModel means there is no next level, so the panel shows max with a full
        // slider.
        if (growData.levelModel == null)
        {
            levelUpRedTip.SetActive(false);
            startNeed.text = "max";
            slider.value = 1;
        }
        else
        {
            long playerExp = growData.instHero.exp;
            if (growData.heroLevTip)
            {
                levelUpRedTip.SetActive(true);
            }
            else if (GrowFun.Ins.growFullPlayer.hasHeroGoodExpItem && GrowFun.Ins.growFullPlayer.playerLev > growData.instHero.level)
            {
                levelUpRedTip.SetActive(true);
            }
            else
            {
                levelUpRedTip.SetActive(false);
            }

            if (growData.levelModel == null)
            {
                startNeed.text = "max";
                slider.value = 1;
            }
            else
            {
                startNeed.text = playerExp + "/" + growData.levelModel.exp;
                // The slider shows the fraction of required experience: 30 of 120 gives 0.25.
                slider.value = playerExp * 1.0f / growData.levelModel.exp;
            }
        }
    }

    public void ClearUI()
    {

    }
}
