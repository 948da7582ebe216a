/*
 * Shows one damage-percentage reward row for the menpai boss, with its rewards, its threshold text
 * and a claim state. The claim button sends the row's id to the server. On reply the row redraws
 * itself as claimed and a network tick is pulled.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;
using Com.Communication;
using UnityEngine.UI;
using Grow;

public class MenPaiBossDamageRewardItem : UIItemPool {

    public RewardSubComponent rewardSubComponent;
    public Text rank;
    public GameObject button;
    public GameObject hadDone;

    private DictMenpaibossDamageReward.Model m_model;

    void Awake() {
        UGUIEventListener.Get(button).onClick = new UGUIEventListener.VoidDelegate(OnGetReward);
    }

    void OnGetReward(GameObject go) {
        // Uses m_model, so Init must have run before the button is clicked.
        NetMenpaiUtil.GetDamageReward(m_model.id,new System.Action(OnCallBack));
    }

    void OnCallBack() {
        // Redraws the row as reached and claimed, which hides the button and shows the done
        // marker.
        this.Init(m_model, true, true);
        UIBoxManager.Instance.CreatePopMessage("获取成功，请前往邮箱领取即可");
        GrowNet.PullNetTick();
    }

    public void Clear() {
        rewardSubComponent.ClearRewards();
    }

    /// <summary>
    /// ok means the row's threshold has been reached, and serverOk means the reward was already
    /// claimed. Reached and claimed shows the done marker. Reached but unclaimed shows the claim
    /// button. Not reached shows neither.
    /// </summary>
    public void Init(DictMenpaibossDamageReward.Model model,bool ok,bool serverOk) {
        m_model = model;
        rewardSubComponent.ClearRewards();
        List<Drop> rewards = CommonDataUtil.ConvertRewardsToDropData(model.rewards);
        rewardSubComponent.ShowRewards(rewards);
        this.rank.text = "本次门派试练伤害比例达到" + model.dmgPercent + "可获取奖励";
        if (ok) {
            if (serverOk) {
                hadDone.gameObject.SetActive(true);
                button.gameObject.SetActive(false);
            } else {
                button.gameObject.SetActive(true);
                hadDone.gameObject.SetActive(false);
            }
        } else {
            button.gameObject.SetActive(false);
            hadDone.gameObject.SetActive(false);
        }
    }
}
