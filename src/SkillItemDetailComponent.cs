/*
 * Shows a skill's icon, name and description from the skill dictionary. The icon goes through
 * SetSkill rather than SetOut because the entry is a skill model. ClearUI blanks both labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillItemDetailComponent : MonoBehaviour
{
    public CommonModelComponent commonModelComponent;
    public Text skillName;
    public Text skillDesc;

    public void FreshUI(string skillId)
    {
        DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
        commonModelComponent.SetSkill(model);
        skillName.text = model.name;
        skillDesc.text = model.detail;
    }

    public void ClearUI()
    {
        skillDesc.text = string.Empty;
        skillName.text = string.Empty;
    }
}
