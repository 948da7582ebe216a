/*
 * One selectable copy row: Init stores index, copy id and click callback and labels the row with
 * the level and name of the copy's first enemy; a click passes the row itself to the callback.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WorldBossItem : UIScroolRectItem
{
    public GameObject mask;
    public Text lv;
    public Text lvName;
    public string copyId
    {
        get;
        private set;
    }

    public int index
    {
        get;
        private set;
    }

    Action<WorldBossItem> onClick;
    void Awake()
    {
        mask.SetActive(false);
    }
    protected override void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public void Init( int index,string copyId,Action<WorldBossItem> callBack)
    {
        onClick = callBack;
        this.copyId = copyId;
        this.index = index;

        var model = DictDataManager.Instance.dictChapterCopy.GetModel(this.copyId);
      // Only the first entry of enemy_id labels the row.
      var emenyid =  model.enemy_id[0];

      var enemy= DictDataManager.Instance.dictChapterEnemy.GetModel(emenyid);

        lv.text = "Lv:" + enemy.level;
        lvName.text = string.Empty + enemy.name;
    }
}
