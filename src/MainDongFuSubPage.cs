/*
 * Drives a sub-page that shows the player's cultivation stats, elapsed cultivation time and a grid
 * of per-resource production figures, and routes its buttons to other pages or to confirmation
 * boxes. DoLoad wires the click handlers and a notification observer, then builds one grid item
 * per entry in drops plus one trailing item for the current study task. FreshUI runs from
 * DoResume, DoMoveInScreen and server callbacks. It first clears every item through
 * ResetProduceData, then re-reads player props to fill the texts and red tips. DoMoveInScreen
 * depends on FreshUI having set canwuOk before it decides whether to offer ending the retreat.
 */
using MILAREL.UI;
using Grow;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grid row with a name label and a count label; DoLoad clones one per drop plus one extra for the
/// study task.
/// </summary>
public class DongFuProduceItem : UIItemPool
{
    public Text itemName;
    public Text produceNum;
}

public class MainDongFuSubPage : UISubPage
{
    public RedTipBtn jingjieBtn;
    public RedTipBtn yueliBtn;
    public RedTipBtn chenghaoBtn;

    public Text jingjieLev;
    /// <summary>
    /// Static, so it is shared by every instance and stays false after the first FreshUI; the
    /// greeting log lines are pushed only once while the program runs.
    /// </summary>
    public static bool firstFreshUI = true;
    public Text xiuweiVal;

    public Text yueliLev;
    public Text yueliVal;

    public Text xiuzhenTime;
    public Text biguanTime;

    public RedTipBtn julingBtn;
    public RedTipBtn dazuoBtn;
    public RedTipBtn fuqingBtn;
    public RedTipBtn yinshiBtn;
    public RedTipBtn liandanBtn;
    public RedTipBtn canwuBtn;
    public RedTipBtn rumengBtn;


    public RedTipBtn quxiaoBiguanBtn;


    public DongFuProduceItem dongFuProduceItemPrefab;
    public GridLayoutGroup grid;
    /// <summary>
    /// Filled in DoLoad so that element i matches drops[i] and the last element is the extra study
    /// item; FreshUI and ResetProduceData index it at Count-1, so they must not run before DoLoad.
    /// </summary>
    List<DongFuProduceItem> dongfuProduceItems;

    /// <summary>
    /// Set by FreshUI once elapsed days reach the study cost, cleared by ResetProduceData at the
    /// start of every FreshUI, and read by DoMoveInScreen right after its refresh.
    /// </summary>
    bool canwuOk = false;
   
    /// <summary>
    /// Its order fixes the grid order, and FreshUI maps a model to a grid row through FindIndex on
    /// this list.
    /// </summary>
    List<Drop> drops = new List<Drop>();
    protected override void DoLoad()
    {
        // Observer that mirrors GrowFun.Ins.tipData's jingjie and yueli flags onto the two
        // buttons' red tips each time it fires.
        NotificationCenter.Default.AddObserver(this, (Notification notification) =>
        {
            if (GrowFun.Ins.tipData.jingjieTip)
            {
                jingjieBtn.redTip.SetActive(true);
            }
            else
            {
                jingjieBtn.redTip.SetActive(false);
            }

            if (GrowFun.Ins.tipData.yueliTip)
            {
                yueliBtn.redTip.SetActive(true);
            }
            else
            {
                yueliBtn.redTip.SetActive(false);
            }

        }, 999);

        UGUIEventListener.Get(jingjieBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("DongJingJieLevelPage", string.Empty, jingjieBtn.transform.position);

        };
        UGUIEventListener.Get(yueliBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("PlayerYueliLevelPage", string.Empty, yueliBtn.transform.position);

        };
        UGUIEventListener.Get(chenghaoBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("PlayerChenghaoPage", string.Empty, chenghaoBtn.transform.position);

        };
        UGUIEventListener.Get(julingBtn.gameObject).onClick = (GameObject go) =>
        {

            // The six production buttons all open DongFuCanWuPage and differ only in the openType
            // option they pass.
            UIPageManager.Instance.OpenPage("DongFuCanWuPage", "openType=juling", julingBtn.transform.position);

        };
        UGUIEventListener.Get(dazuoBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("DongFuCanWuPage", "openType=dazuo", dazuoBtn.transform.position);

        };
        UGUIEventListener.Get(fuqingBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("DongFuCanWuPage", "openType=fuqin", fuqingBtn.transform.position);

        };
        UGUIEventListener.Get(yinshiBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("DongFuCanWuPage", "openType=yinshi", yinshiBtn.transform.position);

        };
        UGUIEventListener.Get(liandanBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("DongFuCanWuPage", "openType=liandan", liandanBtn.transform.position);

        };

        UGUIEventListener.Get(canwuBtn.gameObject).onClick = (GameObject go) =>
        {

            UIPageManager.Instance.OpenPage("DongFuCanWuPage", "openType=canwu", canwuBtn.transform.position);

        };

        UGUIEventListener.Get(quxiaoBiguanBtn.gameObject).onClick = (GameObject go) =>
         {
             // Asks for confirmation; on yes, EndBiguanOld runs and the page refreshes only in its
             // completion callback.
             UIBoxManager.Instance.CreatYesAndNoBox("是否出关?", (bool bo) =>
             {
                 if (bo)
                 {
                     GrowFun.Ins.dongfuTip.EndBiguanOld(()=> { FreshUI(); });
                 }

             });
         };

        UGUIEventListener.Get(rumengBtn.gameObject).onClick = (GameObject go) =>
        {
            UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "是否愿意花费50灵石入梦2年", (bool bo) =>
            {
                if (bo)
                {
                    // Checks the local ruby balance first; under 50, a message is shown and
                    // nothing is sent.
                    if (GrowFun.Ins.growFullPlayer.ruby<50)
                    {
                        UIBoxManager.Instance.CreatePopMessage("灵石不足!");
                        return;
                    }
                    // One sync packet carries both changes, -50 ruby and +2 on
                    // dongfu_player_rumeng_year; the log lines and the refresh run only when the
                    // server response arrives.
                    Com.Communication.CSSyncInstData data = new Com.Communication.CSSyncInstData();
                    GrowNet.AddPlayerPropCount(data, "ruby", -50);
                    GrowNet.AddPlayerPropCount(data, "dongfu_player_rumeng_year", 2);
                    GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.Dongfu_Rumeng, (Com.Communication.SCSyncInstData obj) =>
                    {
                        CommonDataUtil.PushDongFuLog("时光匆匆，从睡梦中溜走2年");
                        CommonDataUtil.PushDongFuLog("    ");
                        FreshUI();
                    }, true);
                }

            },false);
           
        };


        // Player drops name a prop and leave the object id empty; good drops do the reverse.
        // FreshUI compares all three ids when looking up a row.
        Drop drop = new Drop("player", PlayerPropName.ruby.ToString(), string.Empty, 1);
        drops.Add(drop);
        drop = new Drop("player", PlayerPropName.xiuwei_val.ToString(), string.Empty, 1);
        drops.Add(drop);
        drop = new Drop("player", PlayerPropName.yueli_val.ToString(), string.Empty, 1);
        drops.Add(drop);
        drop = new Drop("player", PlayerPropName.coin.ToString(), string.Empty, 1);
        drops.Add(drop);
        drop = new Drop("player", PlayerPropName.wencai_val.ToString(), string.Empty, 1);
        drops.Add(drop);

        drop = new Drop("good", string.Empty, DropObjName.dongfu_danyao1, 1);
        drops.Add(drop);
        drop = new Drop("good", string.Empty, DropObjName.dongfu_danyao2, 1);
        drops.Add(drop);
        drop = new Drop("good", string.Empty, DropObjName.dongfu_danyao3, 1);
        drops.Add(drop);
        drop = new Drop("good",  string.Empty, DropObjName.dongfu_danyao4, 1);
        drops.Add(drop);

        dongfuProduceItems = new List<DongFuProduceItem>();
        // Hides the template so only the clones appear in the grid.
        dongFuProduceItemPrefab.gameObject.SetActive(false);
        foreach (var item in drops)
        {
            
            DongFuProduceItem dongFuProduceItem=GameObject.Instantiate(dongFuProduceItemPrefab);

            dongFuProduceItem.itemName.text = CommonDataUtil.DropToName(item.className, item.propName, item.objName);
            dongFuProduceItem.produceNum.text = "0";

            dongFuProduceItem.gameObject.SetActive(true);
            UnityTools.SetCenterParent(dongFuProduceItem.transform, grid.transform);
            dongfuProduceItems.Add(dongFuProduceItem);
        }

        // Extra row added after all drop rows, so it is always the last element that FreshUI and
        // ResetProduceData address by Count-1.
        DongFuProduceItem dongFuCanwuItem = GameObject.Instantiate(dongFuProduceItemPrefab);
        dongFuCanwuItem.itemName.text = string.Empty;
        dongFuCanwuItem.produceNum.text = "0";
        dongFuCanwuItem.gameObject.SetActive(true);
        UnityTools.SetCenterParent(dongFuCanwuItem.transform, grid.transform);
        dongfuProduceItems.Add(dongFuCanwuItem);

    }
    protected override void DoResume(UIPage coverPage)
    {
        FreshUI();
    }
    /// <summary>
    /// Reads dongfu_canwu_info as id#beginDay#type and converts day counts using 360-day years and
    /// 30-day months: 400 days gives 400/360 = 1 year, 400%360/30 = 1 month, 400%360%30 = 10 days.
    /// </summary>
    void FreshUI()
    {
        ResetProduceData();
        GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[PlayerPropName.dongfu_canwu_info];
        if (!string.IsNullOrEmpty(prop.instPlayerProp.propVal))
        {
            // Empty fields are dropped before indexing, and at least three remaining fields are
            // needed for the indexes below.
            string[] canwuInfo = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
            string canwuId = canwuInfo[0];
            DictPlayerDongfuCanwu.Model canwuModel = DictDataManager.Instance.dictPlayerDongfuCanwu.GetModel(canwuId);
            string beginDay = canwuInfo[1];
            string type = canwuInfo[2];
            long bday = long.Parse(beginDay);
            long currentDay = GrowFun.Ins.growFullPlayer.xiuzhenDays - bday;
            biguanTime.text = string.Format("闭关{0}中...\r\n已闭关{1}载{2}月{3}天", LanguageUtil.Get(type),currentDay/360,currentDay%360/30,currentDay%360%30);

            // While studying, the last row shows elapsed/cost days in green, and reaching the cost
            // marks the study as done.
            if (type.Equals("canwu"))
            {
                dongfuProduceItems[dongfuProduceItems.Count-1].itemName.text = "参悟" + canwuModel.name;
                dongfuProduceItems[dongfuProduceItems.Count-1].produceNum.text =currentDay+"/"+ canwuModel.canwu_cost_days;
                dongfuProduceItems[dongfuProduceItems.Count-1].produceNum.color = Color.green;
                if (currentDay>=canwuModel.canwu_cost_days)
                {
                    canwuOk = true;
                }
            }
            else
            {
                dongfuProduceItems[dongfuProduceItems.Count - 1].itemName.text = "未在参悟中";

                // Otherwise the row whose class, prop and object ids all match the model shows num
                // divided by workpiece_ratio as a float, e.g. num 3 and ratio 2 give "1.5"; with
                // no match, every count stays at the "0" set by the reset.
                int index = drops.FindIndex((obj) =>
                 {
                     return canwuModel.classId.Equals(obj.className) &&
                    canwuModel.porpId.Equals(obj.propName) &&
                    canwuModel.objId.Equals(obj.objName);
                 });
                if (index>=0)
                {
                    dongfuProduceItems[index].produceNum.text = (canwuModel.num*1.0f/canwuModel.workpiece_ratio).ToString();
                }
            }
 
        }

        yueliLev.text = GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.name;
        yueliVal.text = "阅历:" + GrowFun.Ins.growFullPlayer.growSimplePlayer.yueli_val;
        xiuweiVal.text ="修为:" +GrowFun.Ins.growFullPlayer.xiuwei_val;
        long MonthNum = GrowFun.Ins.growFullPlayer.xiuzhenDays;
        xiuzhenTime.text = string.Format("修真岁月：修真已经{0}栽{1}月{2}天了",MonthNum/360,MonthNum%360/30, MonthNum%360%30);
        DictPlayerXiuweiLev.Model xiuzhenLev = GrowFun.Ins.growFullPlayer.jingjieLevModel;
        // Picks a state suffix from 1 to 4 from progress within the level: 50 of 100 gives 150/100
        // + 1, which is clamped and cast to 2.
        int index2 = (int)Mathf.Clamp((GrowFun.Ins.growFullPlayer.xiuwei_val * 3) / xiuzhenLev.current_lev_xiuwei_val + 1, 1, 4);
        jingjieLev.text = xiuzhenLev.name+ LanguageUtil.Get("dongfu_current_lev_state_"+ index2); 

        if (firstFreshUI)
        {
            firstFreshUI = false;
           CommonDataUtil.PushDongFuLog("您来到洞府，是打算闭关吗？");
            CommonDataUtil.PushDongFuLog("    ");
        }

        // Red tips come straight from the dongfuTip flags on every refresh.
        canwuBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.canwuTip);

        julingBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.julingTip);
        dazuoBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.dazuoTip);
        yinshiBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.yinshiTip);
        fuqingBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.fuqingTip);
        liandanBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.liandanTip);
       quxiaoBiguanBtn.redTip.SetActive(GrowFun.Ins.dongfuTip.quxiaobiguanTip);

    }

    /// <summary>
    /// Refreshes first because that recomputes canwuOk; if the study is complete, the prop is
    /// parsed again to get the name for the end-retreat prompt.
    /// </summary>
    public override void DoMoveInScreen()
    {
        FreshUI();
        if (canwuOk)
        {
            GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[PlayerPropName.dongfu_canwu_info];
            if (!string.IsNullOrEmpty(prop.instPlayerProp.propVal))
            {
                string[] canwuInfo = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                string canwuId = canwuInfo[0];
                DictPlayerDongfuCanwu.Model canwuModel = DictDataManager.Instance.dictPlayerDongfuCanwu.GetModel(canwuId);


                UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "已成功参悟《"+canwuModel.name+ "》,是否结束闭关？", (bool bo) =>
                {
                    if (bo)
                    {
                        GrowFun.Ins.dongfuTip.EndBiguanOld(()=> { FreshUI(); });
                    }

                },false);
            }

        }
    }
    /// <summary>
    /// Restores the defaults FreshUI builds on. It zeroes every count, blanks the study row and
    /// sets its color back to white because the study branch turns it green, then clears the
    /// retreat text and canwuOk.
    /// </summary>
    void ResetProduceData()
    {
        foreach (var item in dongfuProduceItems)
        {
            item.produceNum.text ="0";
        }
        dongfuProduceItems[dongfuProduceItems.Count - 1].itemName.text = string.Empty;
        dongfuProduceItems[dongfuProduceItems.Count - 1].produceNum.text = string.Empty;
        dongfuProduceItems[dongfuProduceItems.Count - 1].produceNum.color = Color.white;
        biguanTime.text =string.Empty;
        canwuOk = false;
    }
}
