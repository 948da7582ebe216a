/*
 * Fills a consumable detail panel from the player prop dictionary entry for an id. The type label
 * is always the same fixed literal and is not taken from the entry. ClearUI blanks all four labels
 * and leaves the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerItemDetailComponent : MonoBehaviour
{
    public CommonModelComponent commonModelComponent;
    public Text typeName;
    public Text propName;
    public Text drop;
    public Text storyDetail;

    public void ClearUI()
    {
        propName.text = string.Empty;
        typeName.text = string.Empty;
        drop.text = string.Empty;
        storyDetail.text = string.Empty;
    }

    public void FreshUI(string propId)
    {
        DictPlayerProp.Model model = DictDataManager.Instance.dictPlayerProp.GetModel(propId);
        commonModelComponent.SetOut(model);
        propName.text = model.propName;
        typeName.text = "消耗品";
        drop.text = model.drop;
        storyDetail.text = model.detail;
    }
}
