/*
 * Lists the player's menpaijiyuanIdList as pooled MenPaiItem rows, or shows a localized hint when
 * the list is empty, and shows the jiyuan and mingsheng values. Clicking a row opens MenPaiPage
 * with that menpai id. Closing the page hides the pooled rows.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Grow;

public class MenPaiJiYuanPage : UIPage
{
    public GridLayoutGroup grid;
    public MenPaiItem menpaiItemPrefab;
    public Text sayJiyuan;
    public Text menpaijiyuan;
    public Text currentmingshen;
    private UIItemPoolCtrl<MenPaiItem> pool = new UIItemPoolCtrl<MenPaiItem>();

    public override void DoLoad()
    {
        // The prefab serves only as the pool's template, so it stays hidden itself.
        menpaiItemPrefab.gameObject.SetActive(false);
     }


    protected override void DoOpen()
    {

        var idlist = GrowFun.Ins.growFullPlayer.growMenPai.menpaijiyuanIdList;
        if (idlist.Count > 0)
        {
            sayJiyuan.gameObject.SetActive(false);

            foreach (var id in idlist)
            {
                var taskItem = pool.GetTaskItem(grid, menpaiItemPrefab);
                taskItem.Init(int.Parse(id), OnClick);
            }
        }
        else
        {
            sayJiyuan.gameObject.SetActive(true);
            sayJiyuan.text = LanguageUtil.Get("menpai_jiyuan_desc");
        }

        var rect = grid.GetComponent<RectTransform>();
        // The height treats each id as one row of cell height plus vertical spacing. For example,
        // 3 ids with a cell height of 100 and spacing of 10 give 330.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, idlist.Count * (grid.cellSize.y + grid.spacing.y));
        menpaijiyuan.text = "机缘：" + GrowFun.Ins.growFullPlayer.growSimplePlayer.menpai_jiyuan_val.ToString();
        currentmingshen.text = "名声：" + GrowFun.Ins.growFullPlayer.growSimplePlayer.mingsheng_val.ToString();

    }

    protected override void DoClose()
    {
        pool.Hide();
    }

    private void OnClick(MenPaiItem obj)
    {
        UIPageManager.Instance.OpenPage("MenPaiPage", "menpaiId=" + obj.modelData.id, obj.transform.position);
    }


}
