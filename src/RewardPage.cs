/*
 * Shows a list of reward drops through RewardSubComponent, plays a sound on open and clears the
 * items on close. It stretches the background to the grid's computed height and then starts the
 * staggered item animation.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;
using UnityEngine.UI;

public class RewardPage : UIPage
{
    public RewardSubComponent rewardSubComponent;
    public RectTransform back;

    protected override void DoOpen()
    {
        SoundManager.Instance.PlayClip("audio/ui/Get_reward");
    }

    protected override void DoClose()
    {
        rewardSubComponent.ClearRewards();
    }

    public void ShowRewards(List<Drop> drops)
    {
        rewardSubComponent.ShowRewards(drops);
        // This must come after rewardSubComponent.ShowRewards, which sets the grid height. The
        // background is the grid height plus 60, so a 300-high grid gives 360.
        back.sizeDelta = new Vector2(back.sizeDelta.x, rewardSubComponent.grid.GetComponent<RectTransform>().sizeDelta.y + 60);
        rewardSubComponent.MoveRoot();
    }

    /// <summary>
    /// Wraps one drop in a list so that single rewards use the same sizing and animation path.
    /// </summary>
    public void ShowReward(Drop drop)
    {
        var drops = new List<Drop>();
        drops.Add(drop);
        ShowRewards(drops);
    }
}
