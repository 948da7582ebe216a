/*
 * Pooled list entry for one hero skill: Init shows the skill's icon through the reward icon
 * component in skill mode with a count of 1, and the skill's name from the skill dictionary.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using DG.Tweening;

public class PreHeroSkillItem : UIItemPool
{

    public RewardItemComponent rewardItemComponent;

    public Text skillName;

    public PreHeroSkillItem()
    {
    }

    public void Init(string skillId)
    {
        rewardItemComponent.SetIcon("skill",string.Empty, skillId, 1);
        skillName.text = DictDataManager.Instance.dictHeroSkill.GetModel(skillId).name;
    }
}
