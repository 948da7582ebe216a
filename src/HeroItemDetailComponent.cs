/*
 * Shows a hero's icon, name and story from the hero dictionary entry for an id; ClearUI blanks the
 * two labels and leaves the icon as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroItemDetailComponent : MonoBehaviour
{
    public CommonModelComponent commonModelComponent;
    public Text heroName;
    public Text storyDetail;

    public void FreshUI(string heroId)
    {
        DictHeroHero.Model model = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        commonModelComponent.SetOut(model);
        heroName.text = model.name;
        storyDetail.text = model.hero_story;
    }

    public void ClearUI()
    {
        heroName.text = string.Empty;
        storyDetail.text = string.Empty;
    }
}
