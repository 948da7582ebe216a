/*
 * A list cell for one title entry. Init stores the click callback and the id, draws the name in
 * its quality color, and clears the selection mark.
 */
using System;
using Com.Communication;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class PlayerChenghaoItem : UIScroolRectItem
{
    public GameObject selected;
    public GameObject mask;
    public Text lvName;

    public int id { get; private set; }
    Action<PlayerChenghaoItem> onClick;

    protected override void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public void Init(int lv, Action<PlayerChenghaoItem> callBack)
    {
        onClick = callBack;
        id = lv;
        DictPlayerChenghao.Model m = DictDataManager.Instance.dictPlayerChenghao.GetModel(lv);
        lvName.text = RichTextUtil.AddColor(m.name, m.qulity);

        // The mask stays visible while the entry's task condition is unmet and is hidden once the
        // condition is met.
        bool bo = CommonDataUtil.CheckTaskCondition(m.tasks);
        if (bo)
        {
            mask.SetActive(false);
        }
        else
        {
            mask.SetActive(true);
        }

        selected.SetActive(false);
    }

}
