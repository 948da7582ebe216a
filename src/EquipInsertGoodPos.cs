/*
 * One gem slot on the equipment detail page. An empty id shows the add mask and the default frame
 * sprites; a filled id shows that good's model. Any click on the slot reports the good id and the
 * slot index to the callback set in Init.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class EquipInsertGoodPos : UIItemPool, IPointerClickHandler
{
    public CommonModelComponent component;
    public GameObject addMask;
    public GameObject redTip;

    private string goodId;
    private int goodPos;
    private Action<string, int> onClick;

    public void Init(string goodId, int goodPos, Action<string, int> onClick)
    {
        this.goodId = goodId;
        this.goodPos = goodPos;
        this.onClick = onClick;
        // Null or empty both mean an empty slot.
        if (string.IsNullOrEmpty(goodId))
        {
            addMask.SetActive(true);
            component.icon.gameObject.SetActive(false);
            component.frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", "UI_kaung_xuanzhong_01");
            component.back.sprite = SpritePackerManager.Instance.GetSprite("Frame", "UI_kuang_9g_di_01");
        }
        else
        {
            addMask.SetActive(false);
            component.icon.gameObject.SetActive(true);
            component.SetOut(DictDataManager.Instance.dictGood.GetModel(goodId));
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks before Init do nothing.
        if (onClick != null)
        {
            onClick(goodId, goodPos);
        }
    }
}
