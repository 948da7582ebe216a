/*
 * Shows one equipment slot of a hero and reports clicks on it. Init fixes the click callback, the
 * slot index and whether the slot is a magic slot. ShowEquipInfo then draws either an empty "add"
 * slot or the equipped item, with stars and a gem level. The red tip lights up when a candidate
 * item is passed in or when the equipped item can be starred up.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Grow;

public class HeroEquipItem : CommonModelComponent , IPointerClickHandler
{
    public StarComponent starComponent;
    public Text baoshiCount;
    public Text gongmingLev;
    public Image addEquip;
    public int equipPos;
    public bool magic;
    public GameObject redTip;
    Action<HeroEquipItem> onClick;
    public void Init(Action<HeroEquipItem> onClickCall,int equipPos, bool magic) {
        onClick = onClickCall;
        this.equipPos = equipPos;
        this.magic = magic;
    }

    /// <summary>
    /// The tip is reset first and then switched on by either condition, so an earlier state never
    /// lingers. remaindEquip is checked only for null.
    /// </summary>
    public void ShowEquipInfo(GrowEquip growEquip, GrowEquip remaindEquip) {
        redTip.SetActive(false);

        if (remaindEquip != null) {
            redTip.SetActive(true);
        }

        if (growEquip == null)
        {
            addEquip.gameObject.SetActive(true);
            icon.gameObject.SetActive(false);
            frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", "UI_kaung_xuanzhong_01");
            back.sprite = SpritePackerManager.Instance.GetSprite("Frame", "UI_kuang_9g_di_01");
            starComponent.FreshStars(0);
            baoshiCount.text = string.Empty;
            gongmingLev.text = string.Empty;
        }
        else
        {
            if (growEquip.starUpTip) {
                redTip.SetActive(true);
            }
            addEquip.gameObject.SetActive(false);
            icon.gameObject.SetActive(true);
            SetOut(growEquip.modelData);
            starComponent.FreshStars(growEquip.instEquip.starLev);
            // Shows the gem level with a leading plus sign, for example "+3" when GetBaoshiLevs
            // returns 3.
            baoshiCount.text = "+" + growEquip.GetBaoshiLevs();
            baoshiCount.color = Color.white;
            gongmingLev.text =  string.Empty;
            gongmingLev.color = Color.white;
        }
    }

    /// <summary>
    /// Calls onClick without a null check, so Init must run before the slot can be clicked.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        onClick(this);
    }
    public void ClearUI()
    {
        starComponent.ClearStars();
    }
}
