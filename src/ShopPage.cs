/*
 * Runs the shop page. shopType selects a GrowShopData from the player's shopTypeDatas. Opening the
 * page or pressing an arrow goes through FreshShopTypeUI, which first syncs a new random item list
 * from the server when NeedAutoUpdate is set. FreshUI rebuilds the pooled items, resizes the grid
 * and calls FreshShopType to redraw the header: currency, title, hero picture and a random hero
 * line. A paid refresh button and the buy flow both call FreshUI again after a successful server
 * sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using DG;
using DG.Tweening;
using Grow;
using Com.Communication;

public class ShopPage : UIPage
{
    public ShopItem itemPrefab;
    public GridLayoutGroup grid;
    public RawImage heroTex;
    public Text heroSay;
    public Image huobiIcon;
    public Text huobiNum;
    public Text shopTitle;
    public GameObject leftBtn;
    public GameObject rightBtn;
    public GameObject freshBtn;
    public Text freshCost;
    public Image freshCostIcon;

    public UIItemPoolCtrl<ShopItem> pool = new UIItemPoolCtrl<ShopItem>();

    /// <summary>
    /// Keeps the last hero voice so it can be stopped before a new one plays and when the page
    /// closes.
    /// </summary>
    AudioSource audioSource = null;
    /// <summary>
    /// Set by FreshShopTypeUI and cleared at the end of FreshUI, so a voice plays only after
    /// opening the page or switching shop type, not after a refresh or a purchase.
    /// </summary>
    bool playAudio = false;

    int shopType; //shop的typeId
    void FreshShopType()
    {

        string heroId = "hero-12";
        DictShopType.Model shopTypeModel = DictDataManager.Instance.dictShopType.GetModel(shopType);
        heroId = shopTypeModel.heroId;
        //fresh huobi 
        huobiIcon.sprite = SpritePackerManager.Instance.GetSprite("PlayerIcon", shopTypeModel.icon);
        // The currency amount shown in the header is the player's grow number for this shop type's
        // huobi key.
        huobiNum.text = GrowFun.Ins.GetGrowNum("player", shopTypeModel.huobi, string.Empty).ToString();
        shopTitle.text = shopTypeModel.name;

        DictHeroHero.Model heroModel = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        heroTex.texture = TextureManager.Instance.GetMainTex("HeroPic/" + heroModel.resoure_name);

        List<DictHeroHeroSay.Model> dictHeroHeroSayModels = DictDataManager.Instance.dictHeroHeroSay.GetModels(heroId);

        if (dictHeroHeroSayModels.Count > 0)
        {
            // A random line is picked from the hero's lines; its audio plays only when the line
            // has a clip and playAudio is set.
            int index = GrowFun.Ins.randomUtil.Range(0, dictHeroHeroSayModels.Count);

            heroSay.text = dictHeroHeroSayModels[index].say_some;
            if (string.IsNullOrEmpty(dictHeroHeroSayModels[index].say_audio))
            {

            }
            else
            {
                if (playAudio)
                {
                    if (audioSource != null)
                    {
                        audioSource.Stop();
                    }
                    audioSource = SoundManager.Instance.PlaySourceClip("audio/hero_say/" + dictHeroHeroSayModels[index].say_audio);
                }

            }
        }
        else
        {
            // Fallback text for a hero with no lines.
            heroSay.text = "该说些什么呢";
        }

        // The refresh price and currency icon come from the shop data's current refresh-cost
        // model.
        freshCost.text = shopTypeData.currentFreshCostModel.cost.ToString();
        freshCostIcon.sprite = SpritePackerManager.Instance.GetSprite("PlayerIcon", shopTypeData.currentFreshCostModel.huobi);


    }
    public override void DoLoad()
    {
        UGUIEventListener.Get(freshBtn).onClick = (go) =>
        {
            long huobiNum = GrowFun.Ins.growFullPlayer.GetGrowNum("player", shopTypeData.currentFreshCostModel.huobi, string.Empty);
            // Refreshing is refused locally when the player holds less of the refresh currency
            // than it costs.
            if (shopTypeData.currentFreshCostModel.cost > huobiNum)
            {
                UIBoxManager.Instance.CreatePopMessage("货币不足,无法刷新");
                return;
            }
            NetShopUtil.SyncRandomShopList(shopTypeData, (success) =>
            {
                if (success)
                {
                    FreshUI();
                }
            }, false);
        };

        UGUIEventListener.Get(leftBtn).onClick = (go) =>
        {
            // Shop types run from 1 to the count of default-shown types; with three types,
            // pressing left at 1 gives 0, which wraps to 3.
            int maxSize = DictDataManager.Instance.dictShopType.getDefaultShowList().Count;
            int newValue = this.shopType;
            newValue--;
            if (newValue <= 0)
            {
                newValue = maxSize;
            }
            this.shopType = newValue;
            FreshShopTypeUI();
        };

        UGUIEventListener.Get(rightBtn).onClick = (go) =>
        {
            int maxSize = DictDataManager.Instance.dictShopType.getDefaultShowList().Count;
            int newValue = this.shopType;
            newValue++;
            // With three types, pressing right at 3 gives 4, which wraps to 1.
            if (newValue > maxSize)
            {
                newValue = 1;
            }
            this.shopType = newValue;
            FreshShopTypeUI();
        };


        itemPrefab.gameObject.SetActive(false);
    }

    GrowShopData shopTypeData
    {
        get
        {
            // Indexed by the current shopType, so this property reflects every change made by
            // DoOpen or the arrows.
            return GrowFun.Ins.growFullPlayer.shopTypeDatas[shopType];
        }
    }
    void FreshShopTypeUI()
    {
        playAudio = true;
        ClearUI();

        // When an auto update is due, the list is drawn only after a successful sync; otherwise
        // the cached list is drawn directly.
        if (shopTypeData.NeedAutoUpdate)
        {
            NetShopUtil.SyncRandomShopList(shopTypeData, (success) =>
            {
                if (success)
                {
                    FreshUI();
                }
            }, true);
        }
        else
        {
            FreshUI();
        }
    }

    protected override void DoOpen()
    {
        // With no shopType option the page opens shop 1; otherwise the option string is parsed as
        // the type id.
        string shopTyp = GetOptionValue("shopType");
        if (string.IsNullOrEmpty(shopTyp))
        {
            shopType = 1;
        }
        else
        {
            shopType = int.Parse(shopTyp);
        }
        // A shop whose type has default_show 0 hides both arrows, so the player cannot switch away
        // from it.
        if (shopTypeData.typeModel.default_show == 0)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
        }
        else
        {
            leftBtn.SetActive(true);
            rightBtn.SetActive(true);
        }

        FreshShopTypeUI();

    }

    protected override void DoClose()
    {
        if (audioSource != null)
        {
            // Stops any hero voice still playing before the base close runs.
            audioSource.Stop();
        }
        base.DoClose();
    }

    private void ClearUI()
    {
        pool.Hide();
    }
    void FreshUI()
    {
        ClearUI();
        List<int> currentShops = shopTypeData.currentShopItems;

        foreach (int normalShopId in currentShops)
        {
            ShopItem item = pool.GetTaskItem(grid, itemPrefab);
            // One item per current shop id, marked as sold when the id is in currentSealItems.
            item.Init(normalShopId, OnBuyBtn, shopTypeData.currentSealItems.Contains(normalShopId));
        }

        RectTransform rectSize = grid.GetComponent<RectTransform>();
        // The height fits whole rows: with 7 items and constraintCount 3, (6 / 3) + 1 gives 3 rows
        // of cell height plus spacing; with no items the integer division gives 0, so one row is
        // kept.
        rectSize.sizeDelta = new Vector2(rectSize.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * ((currentShops.Count - 1) / grid.constraintCount + 1));

        // The header is drawn after the items, and playAudio is cleared so later redraws stay
        // silent.
        FreshShopType();
        playAudio = false;

    }

    void OnBuyBtn(ShopItem item)
    {

        long huobiNum = GrowFun.Ins.growFullPlayer.GetGrowNum("player", item.shopModel.huobi, string.Empty);
        // A purchase is refused locally when the player holds less than the price.
        if (huobiNum < item.shopModel.cost)
        {
            UIBoxManager.Instance.CreatePopMessage("货币不足！");
            return;
        }
        UpdateData updateData = new UpdateData();
        updateData.Add(item.shopModel.class_id, item.shopModel.prop_id, item.shopModel.obj_id, item.shopModel.num);
        // The update grants the item and subtracts its cost from the shop's currency.
        updateData.Add("player", item.shopModel.huobi, string.Empty, -item.shopModel.cost);

        // The item is marked as sold before sending so the saved shop record includes it, and it
        // is removed again if the sync fails.
        shopTypeData.currentSealItems.Add(item.shopItemDictId);

        PBInstPlayerShop pbInstPlayerShop = ProtoBuf.Serializer.DeepClone(shopTypeData.instPlayerShop);
        // A deep copy of the shop record gets the sold ids joined with '&', which leaves the live
        // record unchanged.
        pbInstPlayerShop.currentSealedItem = CommonUtil.CombineList<int>(shopTypeData.currentSealItems, '&');

        CSSyncInstData data = updateData.ToNetData();
        data.updateInstPlayerShops.Add(pbInstPlayerShop);
        // Each purchase also adds one to the shop_buy_count player prop.
        GrowNet.AddPlayerPropCount(data, "shop_buy_count", 1);

        GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.buy_shop_item, (obj) =>
         {
             if (obj)
             {
                 // On success the reward text is shown and FreshUI redraws the item with its sold
                 // marker.
                 string value = CommonDataUtil.GetDropToString(item.shopModel.class_id, item.shopModel.prop_id, item.shopModel.obj_id, item.shopModel.num);

                 UIBoxManager.Instance.CreatePopMessage(value);
                 FreshUI();
             }
             else
             {
                 shopTypeData.currentSealItems.Remove(item.shopItemDictId);
             }
         }, true);
    }
}
