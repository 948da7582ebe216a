/*
 * Fills a goods detail panel from the goods dictionary entry for an id: the icon goes through the
 * shared model component, then the localized type, name, source and story text are set. ClearUI
 * empties the four labels but leaves the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodItemDetailComponent : MonoBehaviour
{
    public CommonModelComponent commonModelComponent;
    public Text goodtypeName;
    public Text goodName;
    public Text drop;
    public Text storyDetail;

    public void FreshUI(string goodId)
    {
        DictGood.Model model = DictDataManager.Instance.dictGood.GetModel(goodId);
        commonModelComponent.SetOut(model);

        goodtypeName.text = LanguageUtil.Get(model.good_type);
        goodName.text = model.good_name;
        drop.text = model.good_produce;
        storyDetail.text = model.story;

    }

    public void ClearUI()
    {
        storyDetail.text = string.Empty;
        drop.text = string.Empty;
        goodtypeName.text = string.Empty;
        goodName.text = string.Empty;
    }
}
