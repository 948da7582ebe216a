/*
 * Shows the rewards gained over a number of battles. ShowRewards stores the update data and battle
 * count, then FreshUI returns the pooled rows and renders the drops as text through
 * CommonDataUtil. The text is split on line breaks, and each non-empty line gets its own
 * TimeRewardItem row. The close button closes the page, and costAllRubish is hidden on load.
 */
using Com.Communication;
using Grow;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Object = UnityEngine.Object;


public class TimeRewardItem : UIItemPool
{
    public Text info;
}
public class TimeRewardPage : UIPage
{

    /// <summary>
    /// 计算奖励并展示
    /// </summary>
    public GridLayoutGroup grid;
    public TimeRewardItem battleInfoItem;

    public GameObject closeBtn;
    public GameObject costAllRubish;

    public Text count;

    private UpdateData copyUpdateData;
    private int battleNum;
    UIItemPoolCtrl<TimeRewardItem> pool = new UIItemPoolCtrl<TimeRewardItem>();


    public override void DoLoad()
    {
        base.DoLoad();
        UGUIEventListener.Get(closeBtn).onClick = (GameObject a) => {
            Close();
        };
        costAllRubish.SetActive(false);
        battleInfoItem.gameObject.SetActive(false);
    }
    protected override void DoDestroy()
    {
        base.DoDestroy();
    }
    public void ShowRewards(UpdateData copyUpdateData, int battleCount)
    {
        this.battleNum = battleCount;
        this.copyUpdateData = copyUpdateData;

        FreshUI();
    }

    public void FreshUI()
    {
        ClearUI();
        count.text = RichTextUtil.AddColor("经历战斗次数：" + battleNum, Color.cyan);
        var grids = 0;
        var drops = copyUpdateData.ToDropData();
        StringBuilder sb = new StringBuilder(); 
        CommonDataUtil.GetDropsToSB(drops, ref sb);
        // Splitting on both '\n' and '\r' and removing empty entries means a "\r\n" line ending
        // doesn't create blank rows.
        var strs = sb.ToString().Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var dataStr in strs)
        {
             var item = pool.GetTaskItem(grid, battleInfoItem);
            item.info.text = dataStr;
        }

        grids = strs.Length;
        var rect = grid.GetComponent<RectTransform>();
        // Height is rows times (cell height + spacing); for example, 5 lines with 40 cells and 5
        // spacing give 225. A width delta of 0 makes the width follow the anchors.
        rect.sizeDelta = new Vector2(0, grids * (grid.cellSize.y + grid.spacing.y));
    }
    public void ClearUI()
    {
        pool.Hide();
    }
}
