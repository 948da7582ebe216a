/*
 * Sets the shop description from the language table when opened; DoClose does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipBuildShopCtrl : MonoBehaviour
{
    public Text equipbuildShopDetail;

    public void DoOpen()
    {
        equipbuildShopDetail.text = LanguageUtil.Get("equipbuildShopDetail");
    }

    public void DoClose()
    {

    }
}
