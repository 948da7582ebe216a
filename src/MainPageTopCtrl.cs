/*
 * Fills the main page's top bar with the player's level, name, coin, ruby and head icon, and
 * refreshes it on every notification. It also handles the menu, coin and ruby buttons. Buying coin
 * confirms the cost, checks the vip level and the ruby balance, syncs the change to the server,
 * and then offers the next purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Grow;

public class MainPageTopCtrl : MonoBehaviour {

    public Text playerLev;
    public Text playerName;
    public Text coin;
    public Text runby;
    public Image headIcon;
    public GameObject clickMenuBtn;
    public GameObject clickCoinBtn;
    public GameObject clickRubyBtn;

    void Awake() {
        // The lambda ignores the notification itself, so any notification redraws the bar.
        NotificationCenter.Default.AddObserver(this, n => {
            FreshPlayerData();
        }, 999);
        // Plain assignment replaces any click handler already on these objects instead of adding
        // to it.
        UGUIEventListener.Get(clickMenuBtn).onClick = ShowMenu;
        UGUIEventListener.Get(clickCoinBtn).onClick = BuyCoin;
        UGUIEventListener.Get(clickRubyBtn).onClick = BuyRuby;
    }

    /// <summary>
    /// Fills the bar once at start, without waiting for a notification.
    /// </summary>
    void Start() {
        FreshPlayerData();
    }

    private void FreshPlayerData() {
        playerLev.text = RichTextUtil.Blom("等级："+GrowFun.Ins.growFullPlayer.playerLev.ToString());
        playerName.text = GrowFun.Ins.growFullPlayer.instPlayer.name;
        coin.text = GrowFun.Ins.growFullPlayer.coin.ToString();
        runby.text = GrowFun.Ins.growFullPlayer.ruby.ToString();
        // Takes the head icon from the HeroIcon sprite set, using the main hero's hero_icon value.
        headIcon.sprite = SpritePackerManager.Instance.GetSprite("HeroIcon", GrowFun.Ins.growFullPlayer.mainHero.modelData.hero_icon);
    }

    public void ShowMenu(GameObject go) {
        UIPageManager.Instance.OpenPage("SettingPage", string.Empty,clickMenuBtn.transform.position);
    }


    private void BuyCoin(GameObject go) {
        // Today's purchase count for buy_coin_count is the key into the buy-coin table. For
        // example, a count of 0 gives the first row's price and a count of 1 gives the next. When
        // no row matches, the method returns with no message.
        long tip = GrowFun.Ins.growFullPlayer.instPlayerProps[PropNameEnum.buy_coin_count.ToString()].instPlayerProp.dayliCount;
        DictRechargeBuyCoin.Model buyCoin = DictDataManager.Instance.dictRechargeBuyCoin.GetModel((int)tip);
        if (buyCoin == null) {
            return;
        }
        string cont = "是否花费{0}灵石兑换{1}金币？";
        // The confirmation text is built from the row's ruby cost and coin amount.
        UIBoxManager.Instance.CreatYesAndNoBox(string.Format(cont, buyCoin.ruby, buyCoin.coin), bo => {
            if (bo) {
                // A vip level that is too low leads to a second box, which can open the ruby
                // recharge page.
                if (buyCoin.vip > GrowFun.Ins.growFullPlayer.growSimplePlayer.vipLev) {
                    UIBoxManager.Instance.CreatYesAndNoBox("氪金等级不够，无法继续兑换金币，是否前往氪金？", bos=> {
                        if (bos) {
                            BuyRuby(null);
                        }
                    });
                } else {
                    if (GrowFun.Ins.growFullPlayer.growSimplePlayer.ruby < buyCoin.ruby) {
                        UIBoxManager.Instance.CreatePopMessage("灵石不足");
                    } else {
                        // One sync carries three changes: ruby down by the cost, coin up by the
                        // amount, and the daily purchase count up by one.
                        UpdateData ud = new UpdateData();
                        ud.AddPlayerPropVal(PropNameEnum.ruby.ToString(), -buyCoin.ruby);
                        ud.AddPlayerPropVal(PropNameEnum.coin.ToString(), buyCoin.coin);
                        ud.AddPlayerPropCount(PropNameEnum.buy_coin_count.ToString(), 1);
                        GrowNet.PushSyncInstData(ud.ToNetData(), GrowNet.CSMessageType.Ruby_Buy_Coin, (obj) => {
                            if (obj) {
                                UIBoxManager.Instance.CreateMulityPopMessage(ud.ToDropSB());
                            }
                            // Runs on both success and failure, so a new offer is built from the
                            // current count right after each attempt.
                            BuyCoin(null);
                        }, true);
                    }
                }
            }
        });
    }

    private void BuyRuby(GameObject go) {
        UIPageManager.Instance.OpenPage("RechargeRubyPage", string.Empty, clickRubyBtn.transform.position);
    }
}
