/*
 * A scroll-list row for one menpai. Init looks up the menpai model by id, shows its name and
 * desc01, and stores a callback that OnClick invokes with this item.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenPaiItem : UIScroolRectItem
{
    public Text manpaiName;
    public Text menpaiDesc;
    public GameObject boxArea;
    
    private Action<MenPaiItem> onClick;
    public DictMenpaiMenpaiData.Model modelData;

    protected override void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public void Init(int menpaiId, Action<MenPaiItem> onClick)
    {
        this.onClick = onClick;
        modelData = DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(menpaiId);
        manpaiName.text = modelData.name;
        menpaiDesc.text = modelData.desc01;
    }
}
