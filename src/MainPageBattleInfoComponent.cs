/*
 * Scrolling battle log that shows the latest lines of battle text in a grid, using one pooled Text
 * item per line. Items are capped at maxItemCount, which is derived from gridMaxHeight. Once the
 * cap is reached, older text shifts up and new lines overwrite the tail instead of adding items.
 * The grid's height grows with the item count once it passes minItemCount.
 */
using UnityEngine;
using UnityEngine.UI;
using View;
using System.Collections.Generic;
using System.Text;

public class MainPageBattleInfoComponent : MonoBehaviour
{
    public GridLayoutGroup grid;
    public GameObject battleInfoItem;
    public int gridMaxHeight;
    public int girdMinHeight;
    private ScrollRect rect;
    GameObjectPool battleInfoPool;
    private List<GameObject> battleInfoItems = new List<GameObject>();
    /// <summary>
    /// These are defaults. Awake replaces both with how many cells fit in gridMaxHeight and
    /// girdMinHeight, for example 200 / 40 = 5.
    /// </summary>
    private int maxItemCount = 4;
    private int minItemCount = 4;
    private bool isInited;
   
    /// <summary>
    /// Guarded by isInited so AddBattleInfoItem can run it early if it is called before Unity does.
    /// </summary>
    private void Awake()
    {
        if (isInited)
        {
            return;
        }
        isInited = true;
        
        battleInfoItem.SetActive(false);
        battleInfoPool = new GameObjectPool(battleInfoItem, 10, battleInfoItem.GetInstanceID());
        maxItemCount = Mathf.FloorToInt(gridMaxHeight / grid.cellSize.y);
        minItemCount = Mathf.FloorToInt(girdMinHeight / grid.cellSize.y);
        rect = gameObject.GetComponentInParent<ScrollRect>();
        RectTransform gridRect = grid.GetComponent<RectTransform>();
        gridRect.sizeDelta = new Vector2(gridRect.sizeDelta.x, girdMinHeight);
    }

    private void OnDestroy()
    {

    }

    public void AddBattleInfoItem(StringBuilder sb)
    {
        if(!isInited)
        {
            Awake();
        }
        bool isFulled = false;
        if (battleInfoItems.Count == maxItemCount)
        {
            isFulled = true;
        }
        // Splits on CR and LF and drops empty entries, so "a\r\nb" yields two lines.
        string[] allSb = sb.ToString().Split(new char[] { '\r', '\n' },System.StringSplitOptions.RemoveEmptyEntries);
        // Overflow case. Example with max 4, 3 items and 2 new lines: nextHead is 1 and
        // bottomIndex is 2. Items 0 and 1 take the text of items 1 and 2, item 2 gets the first
        // new line, and a fourth item is spawned for the second.
        if(battleInfoItems.Count+allSb.Length> maxItemCount)
        {
            int nextHead = battleInfoItems.Count + allSb.Length - maxItemCount;
            int bottomIndex = battleInfoItems.Count - nextHead;
            for(int i=0;i< bottomIndex;++i)
            {
                battleInfoItems[i].GetComponent<Text>().text = battleInfoItems[i + nextHead].GetComponent<Text>().text;
            }
            for(int i= Mathf.Max(bottomIndex, 0);i<maxItemCount;++i)
            {
                if(i< battleInfoItems.Count)
                {
                    battleInfoItems[i].GetComponent<Text>().text = allSb[i - bottomIndex];
                }
                else
                {
                    GameObject temp = battleInfoPool.Spawn();
                    UnityTools.SetCenterParent(temp.transform, grid.transform);
                    temp.GetComponent<Text>().text = allSb[i - bottomIndex];
                    battleInfoItems.Add(temp);
                }
            }
        }
        else
        {
            foreach (string s in allSb)
            {
                GameObject temp = battleInfoPool.Spawn();
                UnityTools.SetCenterParent(temp.transform, grid.transform);
                temp.GetComponent<Text>().text = s;
                battleInfoItems.Add(temp);
            }
        }
   
        // Resizes only when the list was not already full, because a full list keeps its count.
        // With a ScrollRect parent, the grid is offset by its own height.
        if (battleInfoItems.Count>minItemCount && !isFulled)
        {
            RectTransform gridRect = grid.GetComponent<RectTransform>();
            float height = grid.cellSize.y * battleInfoItems.Count;          
            gridRect.sizeDelta = new Vector2(gridRect.sizeDelta.x, height);
            if(rect)
            {
                gridRect.anchoredPosition = new Vector2(gridRect.anchoredPosition.x, gridRect.sizeDelta.y);
            }        
        }
    }
}
