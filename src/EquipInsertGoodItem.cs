/*
 * One row in the gem picker: it shows a good's details and the player's count, and hands the good
 * id to a callback when its use button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

/// <summary>
/// 选择道具上
/// </summary>

public class EquipInsertGoodItem : UIItemPool
{
    public GoodItemDetailComponent component;
    public GameObject useBtn;
    public Text goodNum;

    private System.Action<string> onUse;
    private string goodId;

    void Awake()
    {
        // Wired once; goodId and onUse are read when clicked, so Init on a reused pooled row
        // changes what it reports.
        UGUIEventListener.Get(useBtn).onClick = (GameObject go) =>
        {
            if (onUse != null)
            {
                onUse(goodId);
            }
        };
    }

    public void Init(string goodId, System.Action<string> onClick)
    {
        onUse = onClick;
        this.goodId = goodId;
        component.FreshUI(this.goodId);
        Grow.GrowGood gg = Grow.GrowFun.Ins.growFullPlayer.GetGrowGood(goodId);
        // A good the player has no record of shows no count.
        if (gg ==null)
        {
            goodNum.text = string.Empty;
            return;
        }
        goodNum.text = "数量:" + gg.instGood.goodNum;
    }
}
