/*
 * Shows one shop entry: the reward icon, its name, the currency icon, the price and a sold marker.
 * Init stores the shop row id and the buy callback, and every other field is read through
 * shopModel. Awake subscribes once to the buy button and forwards clicks to whichever callback the
 * latest Init supplied.
 */
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using System;
using Grow;
using Com.Communication;

public class ShopItem : UIItemPool
{

    public RewardItemComponent item;
    public GameObject buyBtn;
    public Text shopItemName;
    public Image huobiIcon;
    public Text costHuobi;
    public GameObject hasBuy;

    public int shopItemDictId;

    /// <summary>
    /// Looks the row up again on each access, so it always follows the current shopItemDictId.
    /// </summary>
    public DictShopNormal.Model shopModel
    {
        get
        {
            return DictDataManager.Instance.dictShopNormal.GetModel(shopItemDictId);
        }
    }

    /// <summary>
    /// Replaced by each Init, so a pooled item reports to the page that last initialised it.
    /// </summary>
    Action<ShopItem> _onBuyBtn;

    void Awake()
    {
        UGUIEventListener.Get(buyBtn).onClick += (go) =>
        {
            // Clicks before any Init do nothing, because the callback is still null.
            if (_onBuyBtn != null)
            {
                _onBuyBtn(this);
            }
        };
    }

    public void Init(int shopNormalModelId, Action<ShopItem> onBuyBtn, bool hasSeal)
    {
        if (hasSeal)
        {
            // hasSeal true shows the sold marker.
            hasBuy.SetActive(true);
        }
        else
        {
            hasBuy.SetActive(false);
        }

        shopItemDictId = shopNormalModelId;

        _onBuyBtn = onBuyBtn;

        item.SetIcon(shopModel.class_id, shopModel.prop_id, shopModel.obj_id, shopModel.num);
        shopItemName.text = CommonDataUtil.DropToName(shopModel.class_id, shopModel.prop_id, shopModel.obj_id);

        DictPlayerProp.Model huobiModel = DictDataManager.Instance.dictPlayerProp.GetModel(shopModel.huobi);
        huobiIcon.sprite = SpritePackerManager.Instance.GetSprite("PlayerIcon", huobiModel.icon);
        costHuobi.text = shopModel.cost.ToString();

    }

}
