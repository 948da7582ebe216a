/*
 * Shows one piece of equipment that belongs to a player, chosen by the page options pid and
 * equipUid, with two tabs. Tab 0 shows the gem slots and a button that takes out all gems; tab 1
 * shows the resonance (star-up) costs and its button. DoLoad wires the button handlers once. Each
 * handler acts only for the player's own equipment: it builds a CSSyncInstData from an UpdateData
 * plus a deep-cloned equipment record, pushes it, and refreshes or rolls back in the callback.
 * FreshUI sets button visibility and the suit text, then calls FreshToggle, which rebuilds the
 * active tab from the pools.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class EquipDetailPage : UIPage
{
    public EquipIntelationItem detailItemPrefab;


    public EquipOtherInfoCtrl equipOtherCtrl;

    public Text tips;

    public GameObject costBtn;
    public GameObject exchangeBtn;
    public GameObject advanceBtn;

    public GameObject levelupBtn;
    public GameObject startupBtn;

    public GridLayoutGroup grid;
    public RewardItemComponent costItem;


    public GridLayoutGroup insertGrid;
    public EquipInsertGoodPos equipInsertGood;

    public Text suit_equip_info;

    private long equipUid;
    private long playerUid;
    public UIToggleGroupComponent toggleGroup;
    private int toggleIndex;
    /// <summary>
    /// Holds the cost icons for tab 1 in grid; cleared on every tab rebuild.
    /// </summary>
    private UIItemPoolCtrl<RewardItemComponent> pool = new UIItemPoolCtrl<RewardItemComponent>();
    /// <summary>
    /// Holds one slot view per gem slot for tab 0 in insertGrid; OnClickEquipGood indexes into its
    /// items by slot position.
    /// </summary>
    private UIItemPoolCtrl<EquipInsertGoodPos> insertPool = new UIItemPoolCtrl<EquipInsertGoodPos>();

    /// <summary>
    /// Looked up again on every access, so playerUid must be set (DoOpen does this) before any
    /// other member touches it.
    /// </summary>
    public Grow.GrowFullPlayer player
    {
        get
        {
            return Grow.GrowFun.Ins.players[playerUid];
        }
    }

    /// <summary>
    /// Resolved again on every access, so it reflects data after each sync; DoOnCoverPageRemove
    /// treats a null result as the equipment being gone.
    /// </summary>
    public Grow.GrowEquip growEquip
    {
        get
        {
            return player.GetGrowEquipByUid(equipUid);
        }
    }

    public override void DoLoad()
    {
        // The template items stay hidden; the pools clone them.
        costItem.gameObject.SetActive(false);
        equipInsertGood.gameObject.SetActive(false);
        toggleGroup.DoLoad(OnToggle);
        if (costBtn != null)
        {
            Text textEvent = costBtn.GetComponentInChildren<Text>();
            if (textEvent != null)
            {
                textEvent.text = "还原";
            }
            UGUIEventListener.Get(costBtn).onClick = (GameObject go) =>
            {
                // Another player's equipment is view-only; the same check opens every handler
                // below.
                if (! growEquip.fullPlayer.isSelf)
                {
                    return;
                }

                if (!growEquip.CanRertun())
                {
                    UIBoxManager.Instance.CreatePopMessage("已经是初始状态，无法还原");
                    return;
                }
                UIBoxManager.Instance.CreatYesAndNoBox("还原会返还镶嵌宝石与消耗的练气、金币，但不会返还材料,是否继续？", (bo) =>
                {
                    if (bo)
                    {
                        // growEquip.Return() supplies the resources that go back to the player,
                        // while the cloned record sends the equipment reset to star 1 with no
                        // gems.
                        Grow.UpdateData updateData = growEquip.Return();
                        Com.Communication.CSSyncInstData syncInstData = updateData.ToNetData();
                        Com.Communication.PBInstEquip newPBInstEquip = Serializer.DeepClone<Com.Communication.PBInstEquip>(growEquip.instEquip);
                        newPBInstEquip.starLev = 1;
                        newPBInstEquip.baoshiGoods = string.Empty;
                        syncInstData.updateInstEquips.Add(newPBInstEquip);
                        Grow.GrowNet.PushSyncInstData(syncInstData, Grow.GrowNet.CSMessageType.equip_rertun_source, (bSuccess) =>
                        {
                            if (bSuccess)
                            {
                                // On success the returned resources are shown as a reward popup
                                // that starts from the button.
                                UIBoxManager.Instance.ShowRewardPage(costBtn.transform.position, updateData.ToDropData());
                            }
                        }, true);
                    }
                });
            };
        }




        if (exchangeBtn != null)
        {
            UGUIEventListener.Get(exchangeBtn).onClick = (GameObject go) =>
            {
                if (!growEquip.fullPlayer.isSelf)
                {
                    return;
                }

                // Opens EquipPage for the hero wearing this equipment, at the same slot; magic is
                // passed as true when the equipment's magic value is above 0.
                Grow.GrowHero gh = player.GetGrowHeroByHeroUId(growEquip.instEquip.heroUid);
                if (gh != null)
                {
                    UIPageManager.Instance.OpenPage("EquipPage", "heroId=" + gh.instHero.heroId + "&equipPos=" + growEquip.instEquip.equipPos + "&magic=" + (growEquip.instEquip.magic > 0), exchangeBtn.transform.position);
                }
            };
        }

        if (advanceBtn != null)
        {
            UGUIEventListener.Get(advanceBtn).onClick = (GameObject go) =>
            {
                if (!growEquip.fullPlayer.isSelf)
                {
                    return;
                }

                //根据道具配置找素材
                List<DictEquipEquipCbaCost.Model> modelDatas = DictDataManager.Instance.dictEquipEquipCbaCost.GetTargetEquipsFormEquipId(growEquip.instEquip.equipId);
                if (modelDatas.Count <= 0)
                {
                    //根本没有模板，按钮即屏蔽掉
                    return;
                }

                // Only the first matching target in the config is used.
                UIPageManager.Instance.OpenPage("EquipCBAPage", "targetId=" + modelDatas[0].equip_id + "&sourceEquipUid=" + growEquip.instEquip.id, advanceBtn.transform.position);
            };
        }

        UGUIEventListener.Get(levelupBtn).onClick = (GameObject go) =>
        {
            if (!growEquip.fullPlayer.isSelf)
            {
                return;
            }
            Grow.UpdateData update = new Grow.UpdateData();
            //计算返还的资源
            bool exist = false;
            // Kept so the slots can be put back if the server rejects the removal.
            string[] oldBaoshiGoods = (string[])growEquip.baoshiGoods.Clone();
            // Every filled slot gives its gem back and is emptied. For example, slots [A, "", B]
            // add A+1 and B+1 and leave all slots empty.
            for (int i = 0; i < growEquip.baoshiGoods.Length; i++)
            {
                if (!string.IsNullOrEmpty(growEquip.baoshiGoods[i]))
                {                   
                    update.AddGood(growEquip.baoshiGoods[i], 1);
                    growEquip.baoshiGoods[i] = string.Empty;
                    exist = true;
                }
            }
            // With no gems inserted, nothing is sent.
            if (!exist)
            {
                return;
            }
            string baoshiGoods = growEquip.GetBaoshiString();
            Com.Communication.PBInstEquip newInstEquip = Serializer.DeepClone<Com.Communication.PBInstEquip>(growEquip.instEquip);
            newInstEquip.baoshiGoods = baoshiGoods;
            Com.Communication.CSSyncInstData syncInstData = update.ToNetData();
            syncInstData.updateInstEquips.Add(newInstEquip);

            Grow.GrowNet.PushSyncInstData(syncInstData, Grow.GrowNet.CSMessageType.equip_drop_baoshi, (obj) =>
            {
                if (obj)
                {
                    FreshUI();
                }
                else
                {
                    // Rejected by the server: the local slots are restored from the snapshot taken
                    // above.
                    for (int i = 0; i < oldBaoshiGoods.Length; i++)
                    {
                        growEquip.baoshiGoods[i] = oldBaoshiGoods[i];
                    }
                }
            }, true);
        };

        UGUIEventListener.Get(startupBtn).onClick = (GameObject go) =>
        {
            if (!growEquip.fullPlayer.isSelf)
            {
                return;
            }

            // The star config is looked up by quality and current star; null means there is no
            // further step for this equipment, so the click does nothing.
            DictEquipEquipStar.Model modelData = DictDataManager.Instance.dictEquipEquipStar.GetModelByQulityStar(growEquip.modelData.qulity, growEquip.instEquip.starLev);
            if (modelData == null)
            {
                return;
            }
            if (growEquip.instEquip.starLev >= Grow.GrowFun.maxEquipStar)
            {
                UIBoxManager.Instance.CreatePopMessage("已经达到最大级别,无法继续提升");
                return;
            }

            //计算材料是否符合
            bool isFit = Grow.GrowFun.Ins.CheckCondition(modelData.cost);
            if (!isFit)
            {
                UIBoxManager.Instance.CreatePopMessage("材料不足，无法共鸣");
                return;
            }

            //计算相同装备的数量
            List<Grow.GrowEquip> otherEquips = player.GetOtherNotUsedGrowEquips(growEquip);
            long num = otherEquips.Count;
            if (num < modelData.cost_self_num)
            {
                UIBoxManager.Instance.CreatePopMessage("同种装备不足，无法共鸣");
                return;
            }
            List<Drop> costDropDatas = CommonDataUtil.ConvertRewardsToDropData(modelData.cost);
            Grow.UpdateData update = new Grow.UpdateData();
            foreach (Drop drop in costDropDatas)
            {
                // Costs are added as negative amounts so UpdateData deducts them.
                update.Add(drop.className, drop.propName, drop.objName, -drop.objNum);
            }
            Com.Communication.CSSyncInstData costData = update.ToNetData();
            for (int i = 0; i < modelData.cost_self_num; i++)
            {
                costData.deleteEquips.Add(otherEquips[i].instEquip.id);
            }

            // Adds 1 to the player's equip_star_up_count prop in the same message.
            Grow.GrowNet.AddPlayerPropCount(costData, "equip_star_up_count", 1);

            Com.Communication.PBInstEquip newInstEquip = Serializer.DeepClone<Com.Communication.PBInstEquip>(growEquip.instEquip);
            newInstEquip.starLev++;
            costData.updateInstEquips.Add(newInstEquip);
            // Captured before the push so the success callback can pass it to Des on the new
            // attributes and show the result as popup text.
            NormalAttributeData beforeNormalAttribtue = growEquip.normalAttribute;
            Grow.GrowNet.PushSyncInstData(costData, Grow.GrowNet.CSMessageType.equip_star_up, (obj) =>
            {
                if (obj)
                {
                    FreshUI();
                    NormalAttributeData afterNormalAttribute = growEquip.normalAttribute;
                    afterNormalAttribute.Des(beforeNormalAttribtue);
                    SoundManager.Instance.PlayClip("audio/ui/hero_up");
                    UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(afterNormalAttribute));
                }
            }, true);
        };
    }

    protected override void DoOpen()
    {
        // Both ids must be set before FreshUI, because player and growEquip read them.
        equipUid = GetLongOptionValue("equipUid");
        playerUid = GetLongOptionValue("pid");

        FreshUI();

        equipOtherCtrl.Init(growEquip.modelData);
        // The page always opens on tab 0 (gem slots).
        toggleGroup.OpenWithToggleIndex(0);
    }

    void FreshUI()
    {
        // Restore is offered only for equipment no hero wears (heroUid 0 or less); exchange, set
        // further down, is offered only for worn equipment.
        if (growEquip.instEquip.heroUid > 0)
        {
            costBtn.SetActive(false);
        }
        else
        {
            costBtn.SetActive(true);
        }
        // Advance is hidden when the config has no target for this equipment, which matches the
        // early return in its handler.
        List<DictEquipEquipCbaCost.Model> modelDatas = DictDataManager.Instance.dictEquipEquipCbaCost.GetTargetEquipsFormEquipId(growEquip.instEquip.equipId);
        if (modelDatas.Count <= 0)
        {
            advanceBtn.SetActive(false);
        }
        else
        {
            advanceBtn.SetActive(true);
        }
        //头部
        detailItemPrefab.SetEquipDetailPage(this);
        detailItemPrefab.ShowEquip(growEquip);

        equipOtherCtrl.FreshUI();

        if (growEquip.instEquip.heroUid > 0)
        {
            exchangeBtn.SetActive(true);
        }
        else
        {
            exchangeBtn.SetActive(false);
        }

        //激活属性查看
        List<DictEquipEquip.Model> equips= DictDataManager.Instance.dictEquipEquip.GetSuitEquips(growEquip.modelData.suit_equip_type);
        if (equips.Count >0)
        {
            List<string> equipIds = new List<string>();
            if (growEquip.instEquip.heroUid> 0)
            {
                Grow.GrowHero gh = player.GetGrowHeroByHeroUId(growEquip.instEquip.heroUid);
                if (gh !=null)
                {
                    foreach (DictEquipEquip.Model equip in equips)
                    {
                        if (gh.HasEquipEquip(equip.id))
                        {
                            equipIds.Add(equip.id);
                        }
                    }
                }
            }
            //从配置表中找激活属性
            string str = string.Empty;
            List<DictEquipSuitEquipAblity.Model> suitModelDatas = DictDataManager.Instance.dictEquipSuitEquipAblity.GetModels(growEquip.modelData.suit_equip_type);
            if (suitModelDatas != null)
            {
                foreach (DictEquipSuitEquipAblity.Model modelData in suitModelDatas)
                {
                    DictAbility.Model abilityModel = DictDataManager.Instance.dictAbility.GetModel(modelData.abilityId);
                    if (equipIds.Count >= modelData.count)
                    {
                        str += RichTextUtil.AddColor("(" + abilityModel.desc + ")激活\n", Color.green);
                    }else
                    {
                        str += RichTextUtil.AddColor("(" + abilityModel.desc + ")未激活\n", Color.gray);
                    }
                }
            }
            suit_equip_info.text = str;
        }else
        {
            suit_equip_info.text = "无";
        }


        // The red dot on tab 1 follows growEquip.starUpTip.
        toggleGroup.GetRedTipByIndex(1).redTip.SetActive(growEquip.starUpTip);

        FreshToggle();
    }


    private void OnToggle(int obj)
    {
        // Remembers the tab so FreshUI can rebuild the same tab after a sync.
        toggleIndex = obj;
        FreshToggle();
    }
    void FreshToggle()
    {
        // Both pools and the tips text are cleared, and both action buttons hidden, so only the
        // active tab's items and button show.
        ClearCostItems();
        startupBtn.SetActive(false);
        levelupBtn.SetActive(false);

        if (toggleIndex == 1)
        {
            //共鸣
            DictEquipEquipStar.Model modelData = DictDataManager.Instance.dictEquipEquipStar.GetModelByQulityStar(growEquip.modelData.qulity, growEquip.instEquip.starLev);
            if (modelData != null)
            {
                CreateCostItems(modelData.cost);

                //需要消耗装备自身
                Drop drop = new Drop("equip", string.Empty, growEquip.modelData.id, modelData.cost_self_num);
                RewardItemComponent item = pool.GetTaskItem(grid, costItem);
                item.SetIcon(drop.className, drop.propName, drop.objName, drop.objNum);
                long otherCellNum = player.GetOtherNotUsedGrowEquips(growEquip).Count;
                string curStr = otherCellNum + "/" + drop.objNum;
                item.numText.GetComponent<UITextOutline>().effectColor = Color.black;
                // Green when enough copies exist, red otherwise; the same count is checked again
                // on the click.
                if (otherCellNum >= drop.objNum)
                {
                    item.numText.text = RichTextUtil.AddColor(curStr, Color.green);
                }
                else
                {
                    item.numText.text = RichTextUtil.AddColor(curStr, Color.red);
                }
                startupBtn.SetActive(true);
                tips.text = "共鸣需要的装备必须是原始装备";
            }
            else
            {
                startupBtn.SetActive(false);
                tips.text = "无法继续共鸣";
            }
        }
        else if (toggleIndex == 0)
        {
            tips.text = "选择镶嵌宝石可以提高装备属性哦";
            CreateEquipInsertGoods();
            levelupBtn.SetActive(true);
        }
    }


    /// <summary>
    /// Each cost id is resolved through dictReward and shown as owned/required. For example, owning
    /// 5 of a required 10 shows "5/10" in red; 10 or more shows green.
    /// </summary>
    private void CreateCostItems(List<string> costs)
    {
        foreach (string cost in costs)
        {
            DictReward.Model rewardData = DictDataManager.Instance.dictReward.GetModel(cost);
            RewardItemComponent item = pool.GetTaskItem(grid, costItem);
            item.SetIcon(rewardData.class_id, rewardData.prop_id, rewardData.obj_id, rewardData.obj_num);
            long curNum = player.GetGrowNum(rewardData.class_id, rewardData.prop_id, rewardData.obj_id);

            string curStr = curNum + "/" + rewardData.obj_num;
            item.numText.GetComponent<UITextOutline>().effectColor = Color.black;
            if (curNum >= rewardData.obj_num)
            {
                item.numText.text =RichTextUtil.AddColor(curStr, Color.green);
            }else
            {
                item.numText.text = RichTextUtil.AddColor(curStr, Color.red);
            }
        }
    }

    private void CreateEquipInsertGoods()
    {
        // One slot view per entry in baoshiGoods, in slot order; empty entries show as an add
        // slot.
        for (int i = 0; i < growEquip.baoshiGoods.Length; i++)
        {
            EquipInsertGoodPos item = insertPool.GetTaskItem(insertGrid, equipInsertGood);
            item.Init(growEquip.baoshiGoods[i],i, OnClickEquipGood);
        }
    }

    private void OnClickEquipGood(string goodId, int pos)
    {
        // Only the owner can change gems.
        if (!player.isSelf)
        {
            return;
        }
        // Opens the gem picker for this slot; the pool item at index pos gives the start position.
        UIPageManager.Instance.OpenPage("EquipInsertGoodPage", "equipUid=" + growEquip.instEquip.id+"&goodPos="+pos + "&sourceGoodId="+goodId, insertPool.items[pos].transform.position);
    }

    public void ClearCostItems()
    {
        tips.text = string.Empty;
        pool.Hide();
        insertPool.Hide();
    }

    /// <summary>
    /// Runs when a page covering this one closes, such as the gem picker, so changes made there
    /// show here.
    /// </summary>
    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        if (growEquip == null)
        {
            //说明相关英雄消失，可能因为是塔挑战过程中的PVP，导致相关英雄死亡
            Close();
            return;
        }
        FreshUI();
    }

    /// <summary>
    /// Empties the pools and drops the header item's page references.
    /// </summary>
    protected override void DoClose()
    {
        ClearCostItems();
        detailItemPrefab.ClearData();
    }
}
