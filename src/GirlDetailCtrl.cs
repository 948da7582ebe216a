/*
 * Fills the detail panel for the selected girl and runs its two actions. ShowGirl stores the item
 * and sets the name, story and panel height. FreshUI then draws the remaining daily count and the
 * attribute panel, and ShowInstData draws the star abilities, level and red tips. The flower
 * button opens a gift page for an owned girl. The other button spends one daily use, builds
 * updated player and hero instances and sends them in one sync request, whose success callback
 * shows the reward and refreshes. ShowGirl must run before any click or refresh, since every path
 * reads currentSelect.
 */
using System.Text;
using Grow;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using MILAREL.UI;
using Com.Communication;
using ProtoBuf;

public class GirlDetailCtrl : MonoBehaviour
{
    public HeroAttributeCtrl attributeCtrl;
    public Text[] starAdvances;
    public RedTipBtn xiulianBtn;
    public RedTipBtn sendFlowerBtn;
    public Text detail;
    public Text girlName;
    public GridLayoutGroup textDetailGrid;
    public Text lev;
    public Text qulity;
    public Text shuangxiuCountText;
    public Slider shuangxiuSlider;
   
    private SelectGirlItem currentSelect;

    private void Awake()
    {
    
        // Both handlers stop with a message when GetGrowHero gives null for this girl.
        UGUIEventListener.Get(sendFlowerBtn.gameObject).onClick =  (obj) =>
        {
            var heroInst = GrowFun.Ins.growFullPlayer.GetGrowHero(currentSelect.girlId);
            if (heroInst == null)
            {
                UIBoxManager.Instance.CreatePopMessage("后宫暂无改名女色，请抓紧收集吧");
                return;
            }
            // The girl is passed to the page as a girlId=<id> parameter string.
            UIPageManager.Instance.OpenPage("GirlSendFlowerPage","girlId=" + currentSelect.girlId , sendFlowerBtn.transform.position);
        };
        
        UGUIEventListener.Get(xiulianBtn.gameObject).onClick =  (obj) =>
        {
            
            var heroInst = GrowFun.Ins.growFullPlayer.GetGrowHero(currentSelect.girlId);
            if (heroInst == null)
            {
                UIBoxManager.Instance.CreatePopMessage("后宫暂无改名女色，请抓紧收集吧");
                return;
            }
            
            // The daily cap and both rewards come from a row chosen by player level.
            var shuangxiuModel = DictDataManager.Instance.dictPlayerShuangxiu.GetModel(GrowFun.Ins.growFullPlayer.playerLev);
            var growPlayerProps= GrowFun.Ins.growFullPlayer.instPlayerProps["shuangxiu_count"];
            // Uses are counted up from zero: with a cap of 3, a dayliCount of 3 blocks the action.
            if (growPlayerProps.instPlayerProp.dayliCount >= shuangxiuModel.count)
            {
                UIBoxManager.Instance.CreatePopMessage("双休次数已经用完，江湖儿女多节制");
                return;
            }
            
            var addExpData = shuangxiuModel.exp;
            var addCoin = shuangxiuModel.coin;
            // When the roll exceeds 0.5, both rewards double, so 100 exp and 50 coin become 200
            // and 100.
            if (GrowFun.Ins.randomUtil.value > 0.5f)
            {
                addExpData *= 2;
                addCoin *= 2;
            }

            // add hero
            var newHeroInst = ProtoBuf.Serializer.DeepClone(heroInst.instHero);
            
            // add play
            PBInstPlayer newPlayerInst = null;
            PBInstPlayerProp newPlayerProp = null;
            // The same experience amount goes to the player here and to the cloned hero below. The
            // clone, not the cached instHero, goes into the sync.
            GrowNet.AddPlayerLev(addExpData,out newPlayerInst ,out newPlayerProp );
            GrowNet.AddHeroExp(addExpData, newHeroInst);
            
            // All changes travel in one message: coin and the daily-use counter are raised through
            // AddPlayerPropCount, and the updated player, prop and hero are added alongside them.
            CSSyncInstData syncData = new CSSyncInstData();
            GrowNet.AddPlayerPropCount(syncData,"coin",addCoin);
            GrowNet.AddPlayerPropCount(syncData,"shuangxiu_count",1);
            syncData.updateInstPlayer = newPlayerInst;
            syncData.updateInstPlayerProps.Add(newPlayerProp);
            syncData.updateInstHeros.Add(newHeroInst);
            
            
            GrowNet.PushSyncInstData(syncData, GrowNet.CSMessageType.Girl_Shuang_Xiu,
                (suc) =>
                {   
                    // On failure nothing is shown and the panel is not refreshed.
                    if (suc)
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine("恭喜获得");
                        sb.AppendLine(CommonDataUtil.GetDropToString("player","coin",string.Empty,addCoin));
                        sb.AppendLine(CommonDataUtil.GetDropToString("player","exp",string.Empty,addExpData));
                        SoundManager.Instance.PlayClip("audio/ui/Get_reward");
                        UIBoxManager.Instance.CreateMulityPopMessage(sb);
                        // Redraws the counter, abilities and attributes from current player data.
                        FreshUI(); 
                    }
                }, true
             );
        };
        
    }

    internal void ShowGirl(SelectGirlItem currentGirl)
    {
        currentSelect = currentGirl;
        girlName.text = currentSelect.girlModel.name;
        detail.text = currentSelect.girlModel.hero_story;
        FreshUI();
        var rectTransform = this.textDetailGrid.GetComponent<RectTransform>();
        // The height is set after the story text, so preferredHeight matches the new content.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, detail.preferredHeight);
    }
    
    public void Resume()
    {
        FreshUI();
    }

    void FreshUI()
    {
        var shuangxiuModel = DictDataManager.Instance.dictPlayerShuangxiu.GetModel(GrowFun.Ins.growFullPlayer.playerLev);
        var growPlayerProps= GrowFun.Ins.growFullPlayer.instPlayerProps["shuangxiu_count"];
        // Shows remaining uses over the cap: a cap of 5 with 2 used gives 3/5 and a slider value
        // of 0.6. The 1f forces float division.
        shuangxiuCountText.text = (shuangxiuModel.count - growPlayerProps.instPlayerProp.dayliCount) +"/"+shuangxiuModel.count;
        shuangxiuSlider.value = (shuangxiuModel.count - growPlayerProps.instPlayerProp.dayliCount)*1f / shuangxiuModel.count;
        ShowInstData();
        attributeCtrl.ShowHero(GrowFun.Ins.selfPid, currentSelect.girlModel.id);
    }

    void ShowInstData()
    {
        
        var gg = GrowFun.Ins.growFullPlayer.GetGrowHero(currentSelect.girlId);
        // starAdvances is indexed by position in the ability list, so it needs at least as many
        // entries as the girl has abilities. Extra entries stay hidden.
        var list = DictDataManager.Instance.dictHeroStarAbility.GetModelByHero(currentSelect.girlId);
        foreach (var starAd in starAdvances)
        {
            starAd.gameObject.SetActive(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            DictHeroStarAbility.Model dictHeroStarAbility = list[i];
            bool active = false; 
            // An unowned girl's abilities always show their star requirement.
            if (gg != null &&  gg.fullPlayer.IsHeroStarAbilityActive(dictHeroStarAbility))
            {
                active = true;
            }

            if (active)
            {
                starAdvances[i].text = dictHeroStarAbility.desc + "(已经激活)";
                starAdvances[i].color = Color.green;
            }
            else
            {
                starAdvances[i].text = dictHeroStarAbility.desc + "(" + dictHeroStarAbility.hero_star + "星激活)";
                starAdvances[i].color = Color.white;
            }
            starAdvances[i].gameObject.SetActive(true);
        }
            
        // The quality value supplies both the label and its color.
        qulity.text = RichTextUtil.AddColor(currentSelect.girlModel.qulity + "资质", currentSelect.girlModel.qulity);
        // Red tips appear only for an owned girl, and they follow global flags, not this girl's
        // own data.
        if (gg != null)
        { 
            lev.text = RichTextUtil.AddColor(gg.instHero.level + "级 " ,ColorUtil.Color_Blue);
            
            if (GrowFun.Ins.tipData.girlShuangxiuTip)
            {
                xiulianBtn.redTip.SetActive(true);
            }
            else
            {
                xiulianBtn.redTip.SetActive(false); 
            }
            if (GrowFun.Ins.growFullPlayer.hasGirlGoodExpItem)
            {
                sendFlowerBtn.redTip.SetActive(true);
            }
            else
            {
                sendFlowerBtn.redTip.SetActive(false);
            }
        }
        else
        {
            lev.text = "未解锁" ;
            xiulianBtn.redTip.SetActive(false);
            sendFlowerBtn.redTip.SetActive(false);
        }
        
    }
   
    
}
