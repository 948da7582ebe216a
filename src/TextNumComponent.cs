/*
 * Fills a pooled floating battle number from one exported prop value. There are separate layouts
 * for damage, miss, lifesteal and other props.
 */
using Battle.Logic;
using UnityEngine;
using UnityEngine.UI;

public class TextNumComponent : UIItemPool{
    public Text num;
    public Text dmg;
    public Text dmgDesc;

    public void ShowExportProp(BattleLogicExportProp d) {
        // The prop's dictionary row is used only for its name, in the miss case and the other-prop
        // case.
        DictHeroExportProp.Model dm = DictDataManager.Instance.dictHeroExportProp.GetModel((int)d.propID);
        if (d.propID == DictHeroExportPropEnum.DMG) {
            num.text = string.Empty;
            if (d.isCrit) {
                dmgDesc.text = "暴击";
            } else {
                dmgDesc.text = string.Empty;
            }
            // The cast to int cuts off fractions, so 12.7 shows as 12. The tween restarts so every
            // hit plays its animation from the beginning.
            dmg.text = ((int)d.value).ToString();
            UITweener uiTweener = dmg.GetComponent<UITweener>();
            if (uiTweener != null) {
                uiTweener.ResetToBeginning();
                uiTweener.PlayForward();
            }
        } else if (d.propID == DictHeroExportPropEnum.MISS) {
            dmg.text = string.Empty;
            dmgDesc.text = string.Empty;
            num.text = dm.name;
        } else if(d.propID == DictHeroExportPropEnum.XIXUE) {
            num.text = string.Empty;
            dmgDesc.text = "吸血";
            dmg.text = ((int)d.value).ToString();
            UITweener uiTweener = dmg.GetComponent<UITweener>();
            if (uiTweener != null) {
                uiTweener.ResetToBeginning();
                uiTweener.PlayForward();
            }
        }else {
            dmgDesc.text = string.Empty;
            dmg.text = string.Empty;
            // Values below 1 are shown as percentages, so 0.25 shows as 25%. Values of 1 and above
            // are shown as they are.
            if (d.value < 1) {
                num.text = string.Format("{0}:{1}", dm.name, d.value*100+"%");
            } else {
                num.text = string.Format("{0}:{1}", dm.name, d.value);
            }
        }
    }
}
