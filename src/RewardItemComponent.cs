/*
 * Reward icon that can show any item kind and opens a detail page when clicked. SetIcon stores the
 * ids and count, picks the dictionary by classId and feeds the entry to the inherited icon
 * setters. The stored ids are later passed to the page. Pointer down, pointer up and clicks also
 * forward to optional callbacks set with SetCallBack.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using System;
using UnityEngine.EventSystems;

public class RewardItemComponent : CommonModelComponent,IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public Text numText;
    public string classId { get; set; }
    public string propId { get; set; }
    public string objId { get; set; }
    public int objNum { get; set; }

    System.Action<RewardItemComponent> onClick;
    System.Action<RewardItemComponent> onEnter;
    System.Action<RewardItemComponent> onExit;

    /// <summary>
    /// Only the player kind is looked up by propId; every other kind uses objId. An unknown classId
    /// still stores the fields but leaves the icon and count text as they were.
    /// </summary>
    public void SetIcon(string classId, string propId, string objId, int num)
    {
        this.classId = classId;
        this.propId = propId;
        this.objId = objId;
        this.objNum = num;
        if (classId == "player")
        {
            DictPlayerProp.Model model = DictDataManager.Instance.dictPlayerProp.GetModel(propId);
            SetOut(model);
            numText.text = "X" + num;
        }
        else if (classId == "equip")
        {
            DictEquipEquip.Model equipModel = DictDataManager.Instance.dictEquipEquip.GetModel(objId);
            SetOut(equipModel);
            numText.text = "X" + num;
        }
        else if (classId == "good")
        {
            DictGood.Model model = DictDataManager.Instance.dictGood.GetModel(objId);
            SetOut(model);
            numText.text = "X" + num;
        }
        else if (classId == "hero")
        {
            DictHeroHero.Model modell = DictDataManager.Instance.dictHeroHero.GetModel(objId);
            SetOut(modell);
            numText.text = "X" +num;
        }
        else if (classId=="skill")
        {
            // Skills show no count, so the count label is blanked.
            DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(objId);
            SetSkill(model);
            numText.text = string.Empty;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onEnter!=null)
        {
            onEnter(this);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onExit!=null)
        {
            onExit(this);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The query joins the three ids: classId equip, propId p1 and objId e1 give
        // classId=equip&propId=p1&objId=e1. The page opens at the icon's world position before the
        // callback runs.
        UIPageManager.Instance.OpenPage("ItemDetailPage", "classId="+this.classId+"&propId="+this.propId+"&objId="+this.objId,this.transform.position);
        if (onClick!=null)
        {
            onClick(this);
        }
    }

    public void SetCallBack(Action<RewardItemComponent> _onClick,Action<RewardItemComponent> _onEnter,Action<RewardItemComponent> _onExit)
    {
        this.onClick = _onClick;
        this.onEnter = _onEnter;
        this.onExit = _onExit;
    }
}
