/*
 * A pooled row for one menpai shiwu entry. Init stores the id and callback, shows the model's name
 * and descSpeed, and hides the clickable boxArea when this entry is the player's running
 * menpai_shiwu_id. Awake wires the click once, and the click reads whatever the latest Init
 * stored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Grow;
///宗门事务item

public class MenPaiShiwuItem : UIItemPool
{
    public string shiwuId;
    public Text shiwuDesc;
    public Text shiwuSpeed;
    public GameObject boxArea;

    private Action<string> onClick;

    private void Awake()
    {
        UGUIEventListener.Get(boxArea.gameObject).onClick = delegate (GameObject go)
        {
            if (onClick != null)
            {
                onClick(shiwuId);
            }
        };
    }

    public void Init(string shiwuId, Action<string> onClick)
    {
        this.onClick = onClick;
        this.shiwuId = shiwuId;
        DictMenpaiMenpaiShiwu.Model shiwu_dm = DictDataManager.Instance.dictMenpaiMenpaiShiwu.GetModel(shiwuId);
     string preShiwuId =   GrowFun.Ins.growFullPlayer.growMenPai.menpai_shiwu_id;
        if(preShiwuId.Equals(shiwu_dm.id))
        {
            boxArea.SetActive(false);
        }
        else
        {
            boxArea.SetActive(true);
        }

        shiwuDesc.text = shiwu_dm.name;
        shiwuSpeed.text = shiwu_dm.descSpeed;
    }
}
