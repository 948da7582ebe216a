/*
 * Scrolling log that shows the text lines sent through the notification center under listenerId,
 * keeping at most maxItemCount rows. Each message is split into lines. While room remains, pooled
 * rows are added; past the cap, the oldest texts are shifted out so the row count stays fixed. The
 * grid grows with the rows until the cap is first reached.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Collections.Generic;
using System;

public class NormalLogComponent : MonoBehaviour
{
    //输出战斗日志的预制组件
    public GridLayoutGroup grid;
    public GameObject battleInfoItem;
    //战斗日志的对象池
    GameObjectPool battleInfoPool;
    ScrollRect rect;
    /// <summary>
    /// Read only once, in Awake, when the observer is registered; changing it later has no effect.
    /// </summary>
    public MessageID listenerId = MessageID.DongFuLog;
    //最大显示数量
    int maxItemCount = 4;
    //计算一行的数量和日志显示的数量
    int minItemCount = 4;

    //最大高度和最小高度，影响是否需要向上滚动
    public int gridMaxHeight = 500;

    public int girdMinHeight = 80;
    //战斗日志显示的Item列表
    List<GameObject> battleInfoItems = new List<GameObject>();

    void Awake()
    {
        battleInfoItem.SetActive(false);
        battleInfoPool = new GameObjectPool(battleInfoItem, 10, battleInfoItem.GetInstanceID());
        NotificationCenter.Default.AddObserver(this, new Selector(notification =>
        {
            // The payload must be a StringBuilder; any other type gives null here.
            StringBuilder buffer = notification.info as StringBuilder;
            AddBattleInfoItem(buffer);
        }), (int)listenerId);
        // The caps are the heights divided by the cell height: with a cell height of 40, 500 gives
        // 12 rows and 80 gives 2.
        maxItemCount = Mathf.FloorToInt(gridMaxHeight / grid.cellSize.y);
        minItemCount = Mathf.FloorToInt(girdMinHeight / grid.cellSize.y);

        rect = gameObject.GetComponentInParent<ScrollRect>();
        RectTransform rt = grid.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, girdMinHeight);
    }

    void OnDestroy()
    {
        // Removes the observer that Awake added.
        NotificationCenter.Default.RemoveObserver(this);
    }

    void AddBattleInfoItem(StringBuilder sb)
    {
        bool maxflag = false;
        // Remembers whether the log was already full, so the grid is not resized again.
        if (battleInfoItems.Count == maxItemCount)
        {
            maxflag = true;
        }
        // Empty lines, including those left between CR and LF, are dropped.
        string[] lines = sb.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (battleInfoItems.Count + lines.Length > maxItemCount)
        {
            //如果池子中足够承载的时候,直接将后面覆盖前面
            int over = (battleInfoItems.Count + lines.Length) - maxItemCount;
            // With a cap of 12, 10 rows and 4 new lines, over is 2 and replace is 8. Rows 0 to 7
            // take the texts of rows 2 to 9, rows 8 and 9 take the first two new lines, and two
            // spawned rows take the rest.
            int replace = battleInfoItems.Count - over;
            //最先入队的是 遍历到的第一条信息
            //第一条信息需要被至换
            for (int i = 0; i < replace; i++)
            {
                battleInfoItems[i].GetComponent<Text>().text = battleInfoItems[i + over].GetComponent<Text>().text;
            }
            for (int i = Math.Max(replace, 0); i < maxItemCount; i++)
            {
                if (i < battleInfoItems.Count)
                {
                    battleInfoItems[i].GetComponent<Text>().text = lines[i - replace];
                }
                else
                {
                    var item1 = battleInfoPool.Spawn();
                    item1.transform.SetCenterParent(grid.transform);
                    item1.GetComponent<Text>().text = lines[i - replace];
                    this.battleInfoItems.Add(item1);
                }
            }
        }
        else
        {
            foreach (string line in lines)
            {
                var item = battleInfoPool.Spawn();
                item.transform.SetCenterParent(grid.transform);
                item.GetComponent<Text>().text = line;
                this.battleInfoItems.Add(item);
            }
        }
        if (this.battleInfoItems.Count > minItemCount && !maxflag)
        {
            RectTransform rt = grid.GetComponent<RectTransform>();
            // The height counts cell height only, without spacing.
            var height = grid.cellSize.y * this.battleInfoItems.Count;
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, height);
            if (rect)
            {
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.sizeDelta.y);
            }
        }

    }
}
