/*
 * Fills the drop-source and story texts of an equipment model, each with a leading indent.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipOtherInfoCtrl : MonoBehaviour
{
    public Text dropDetail;
    public Text story;
    public void Init(DictEquipEquip.Model modelData)
    {
        dropDetail.text = "　　" + modelData.drop;
        story.text = "　　" + modelData.story;
    }

    public void FreshUI()
    {
    }
}
