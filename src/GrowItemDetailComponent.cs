/*
 * Routes an item reference (classId, propId, objId) to one of three detail panels: player, equip
 * or good. The other two panels are cleared, and the shown equipment uid or good id is remembered.
 * The use and get buttons then act on that choice: ge and gg look the item up again from the
 * player data on every access, and the equip case is checked before the good case. Using a good
 * branches on its good_type. Its handler opens a page, shows a message, or sends an update to the
 * server and shows the result in the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Grow;
using MILAREL.UI;

//有两种情况，一种是开始选择的物品详情，一种是其他的物品详情
public class GrowItemDetailComponent : UIPart
{
    public GrowEquipItemDetailComponent equip;
    public GrowGoodItemDetailComponent good;
    public PlayerItemDetailComponent player;
    public GameObject useBtn;
    public GameObject getBtn;
    public UnityEngine.UI.Text useBtnText;
    /// <summary>
    /// Init, InitGood and InitPlayer reset this to -1; only InitEquip stores a real uid.
    /// </summary>
    public long equipUid;
    public string goodId;
    void Awake()
    {
        // For equipment, the use button opens the equipment detail page with the equip instance id
        // and the owning player's id. For a good, it runs CheckWhatGoodToDo.
        UGUIEventListener.Get(useBtn).onClick =
        go =>
        {
            if (ge != null)
            {
                UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + ge.instEquip.id + "&pid=" + ge.fullPlayer.instPlayer.id,
                    useBtn.transform.position);
            }
            else if (gg != null)
            {
                CheckWhatGoodToDo();
            }
        };
        // The get button opens the source page for the equip or the good model id, and propId is
        // sent as two literal quote characters.
        UGUIEventListener.Get(getBtn).onClick = go =>
        {
            if (ge != null)
            {
                UIPageManager.Instance.OpenPage("GetFromBossCopyPage", "classId=equip&propId=\"\"&objId=" + ge.modelData.id,
                    getBtn.transform.position);
            }
            else if (gg != null)
            {
                UIPageManager.Instance.OpenPage("GetFromBossCopyPage", "classId=good&propId=\"\"&objId=" + gg.modelData.id,
                    getBtn.transform.position);
            }
        };

    }
    void ToDoEatHeroExp(Grow.GrowGood _gg)
    {
        // Hero experience goods are not used here; the player only gets a message.
        UIBoxManager.Instance.CreatePopMessage("请直接前往阵容界面增加英雄经验");
    }
    void ToDoEatPlayerExp(Grow.GrowGood _gg)
    {
        // The bool is appended through its string form, so the argument reads player=True.
        UIPageManager.Instance.OpenPage("EatExpPage", "player=" + true,
          useBtn.transform.position);
    }

    /// <summary>
    /// Builds the reward list and sends it together with one fewer of this box. The rewards are
    /// shown only when the server callback reports true.
    /// </summary>
    void ToDoOpenBaoxiang(Grow.GrowGood _gg)
    {
        var drops = new List<Drop>();
        //装备宝箱
        if (_gg.instGood.goodId == "112")
        {
            foreach (var eq in DictDataManager.Instance.dictEquipEquip.getList())
            {
                var d = new Drop();
                d.className = "equip";
                d.propName = string.Empty;               
                d.objNum = 1;
                d.objName = eq.id;
                drops.Add(d);               
            }
        }
        else
        {
            var _dropList = DictDataManager.Instance.dictGoodBaoxiang.GetModels(_gg.instGood.goodId);

            foreach (var drop in _dropList)
            {
                var d = new Drop();
                // Each box row copies class, prop, count and object id into a Drop.
                d.className = drop.class_id;
                d.propName = drop.prop_id;
                d.objNum = drop.obj_num;
                d.objName = drop.obj_id;
                drops.Add(d);
            }
        }
        var updateData = new UpdateData();
        // The callback captures the same drops list, so the reward page shows what was sent.
        updateData.AddDrops(drops);
        updateData.AddGood(_gg.instGood.goodId, -1);
        GrowNet.PushSyncInstData(updateData.ToNetData(), GrowNet.CSMessageType.baoxiang_box_open,
                    obj =>
                    {
                        if (obj == true)
                        {
                            UIBoxManager.Instance.CreatRewardPage(drops);
                        }
                    }
                    , true);
    }
    //从有组合的宝箱中选择宝物
    public void ToSelectBaoxiang(Grow.GrowGood _gg)
    {
        // Nothing happens when none of the box is held.
        if (_gg.instGood.goodNum <= 0)
        {
            return;
        }
        UIPageManager.Instance.OpenPage("RewardSelectPage", "boxSelectGoodId=" + _gg.instGood.goodId,
            useBtn.transform.position);
    }

    void ToDoCompoundEquip(GrowGood _gg)
    {
        // Only the first target equipment found for this good is used; an empty list leaves the
        // button without effect.
        var l = DictDataManager.Instance.dictEquipEquipCbaCost.GetTargetEquipsFormGoodId(_gg.instGood.goodId);
        if (l.Count <= 0)
        {
            return;
        }
        UIPageManager.Instance.OpenPage("EquipCBAPage", "targetId=" + l[0].equip_id,
                    useBtn.transform.position);
    }

    /// <summary>
    /// 对名英雄碎片
    /// </summary>
    /// <param name="_gg"></param>
    void ToDoSummonHero(Grow.GrowGood _gg)
    {
        // A null lookup means the hero is not owned yet, which leads to the summon path.
        var summonedGrowHero = GrowFun.Ins.growFullPlayer.GetGrowHero(_gg.modelData.suit_hero_id);
        //如果要合成的英雄未拥有
        if (summonedGrowHero == null)
        {
            if (GrowHero.CanSummon(_gg.modelData.suit_hero_id))
            {
                // Summoning needs GrowHero.CanSummon to pass and the player to confirm. The value
                // passed to the summon callback becomes the heroId argument of the hero options.
                UIBoxManager.Instance.CreatYesAndNoBox("召唤", "取消", "确定召唤英雄?", bo =>
                {
                    if (bo == true)
                    {
                        //合成英雄
                        NetHeroUtil.HeroSummon(_gg.modelData.suit_hero_id,
                            obj =>
                            {
                                //直接打开出战界面                                
                                UIPageManager.Instance.GetPage<MainPage>().ShowHeroSubOptions("heroId=" + obj + "&openType=summonHero");
                            }
                        );
                    }
                }, false);
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage("碎片数量不足");
            }
        }
        //英雄已拥有，直接提示
        else
        {
            // An owned hero is not summoned again; confirming only opens its hero options.
            UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "已拥有更该英雄，是否前往英雄界面？", bo =>
            {
                if (bo == true)
                {   //直接打开英雄界面                            
                    UIPageManager.Instance.GetPage<MainPage>().ShowHeroSubOptions("heroId=" + _gg.modelData.suit_hero_id);
                }
            }, false);
        }

    }

    void ToGirlSubPage(Grow.GrowGood _gg)
    {
        UIPageManager.Instance.GetPage<MainPage>().ShowHouGongSubOptions("heroId=" + _gg.modelData.suit_hero_id);
    }


    void ToDoBuildWeapon(Grow.GrowGood _gg)
    {
        var l = DictDataManager.Instance.dictEquipEquipCbaCost.GetTargetEquipsFormGoodId(_gg.instGood.goodId);
        if (l.Count <= 0)
        {
            return;
        }
        UIPageManager.Instance.OpenPage("EquipCBAPage", "targetId=" + l[0].equip_id,
                    useBtn.transform.position);
    }
    void ToDoSendFlower(Grow.GrowGood _gg)
    {
        UIPageManager.Instance.GetPage<MainPage>().ShowHouGongSubOptions(string.Empty);
    }

    /// <summary>
    /// The parameter gg hides the gg property here. suit_hero_id is used as the id of the good that
    /// three of these become, so the method returns at once when it is empty.
    /// </summary>
    void ToDoCompoundGood(Grow.GrowGood gg)
    {
        if (string.IsNullOrEmpty(gg.modelData.suit_hero_id))
        {
            return;
        }
        // Option 0 combines once, option 1 combines as often as the count allows, and any other
        // choice does nothing.
        UIBoxManager.Instance.CreatThreeBox("合成", "全部合成", "取消", "是否升级宝石，升级宝石需要同等级三个宝石合成？",
                        selectOption =>
                        {
                            if (selectOption == 0)
                            {
                                // The count is checked inside the dialog callback, so a dialog
                                // reopened after a merge does nothing once fewer than three
                                // remain.
                                if (gg.instGood.goodNum >= 3 && !string.IsNullOrEmpty(gg.modelData.suit_hero_id))
                                {
                                    //消耗掉三个同等级的宝石，转化为下一级的初的个数
                                    UpdateData updateData = new UpdateData();
                                    updateData.AddGood(gg.instGood.goodId, -3);
                                    updateData.AddGood(gg.modelData.suit_hero_id, 1);
                                    GrowNet.PushSyncInstData(updateData.ToNetData(),
                                        GrowNet.CSMessageType.baoshi_hecheng,
                                        obj =>
                                        {
                                            if (obj == true)
                                            {
                                                UIBoxManager.Instance.CreateMulityPopMessage(updateData.ToDropSB());
                                                // On success the same dialog opens again for the
                                                // same good.
                                                ToDoCompoundGood(gg);
                                            }
                                        }
                                        , true);
                                }
                            }
                            else if(selectOption==1)
                            {
                                if (gg.instGood.goodNum >= 3 && !string.IsNullOrEmpty(gg.modelData.suit_hero_id))
                                {
                                    UpdateData updateData = new UpdateData();
                                    // This is integer division: holding 10 gives count 3, so 9 are
                                    // removed, 3 of the next good are added and 1 is left.
                                    var count = gg.instGood.goodNum / 3;
                                    updateData.AddGood(gg.instGood.goodId, -3 * count);
                                    updateData.AddGood(gg.modelData.suit_hero_id, count);
                                    GrowNet.PushSyncInstData(updateData.ToNetData(),
                                        GrowNet.CSMessageType.quanbu_baoshi_hecheng,
                                        obj =>
                                        {
                                            if (obj == true)
                                            {
                                                UIBoxManager.Instance.CreateMulityPopMessage(updateData.ToDropSB());
                                                ToDoCompoundGood(gg);
                                            }
                                        }
                                        , true);
                                }
                            }
                            else
                            {

                            }

                        });
    }
    void CheckWhatGoodToDo()
    {
        // Goods with a count of zero or less are ignored.
        if (gg.instGood.goodNum <= 0)
        {
            return;
        }
        //使用物品        
        if (gg.modelData.good_type == DictGoodTypeEnum.yaoshui.ToString())
        {
            ToDoEatHeroExp(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.zhujiao_yaoshui.ToString())
        {
            ToDoEatPlayerExp(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.baoxiang.ToString())
        {//发放宝箱，宝箱给予通过自己的礼包表
            ToDoOpenBaoxiang(gg);
        }
        //合成对应英雄
        else if (gg.modelData.good_type == DictGoodTypeEnum.suipian.ToString())
        {
            ToDoSummonHero(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.girl_suipian.ToString())
        {
            ToGirlSubPage(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.equip_suipian.ToString())
        {
            ToDoCompoundEquip(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.zhizuojuan.ToString())
        {
            ToDoBuildWeapon(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.flower.ToString())
        {
            ToDoSendFlower(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.daoju.ToString())
        {
            // daoju and renwu goods only show a message.
            UIBoxManager.Instance.CreatePopMessage("道具用来合成装备");
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.renwu.ToString())
        {
            UIBoxManager.Instance.CreatePopMessage("任务物品");
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.baoshi.ToString())
        {
            ToDoCompoundGood(gg);
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.baoxiang_select.ToString())
        {
            ToSelectBaoxiang(gg);
        }
        else
        {
        }
    }

    public Grow.GrowEquip ge
    {
        get
        {
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowEquipByUid(equipUid);
        }
    }

    public Grow.GrowGood gg
    {
        get
        {
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowGood(goodId);
        }
    }
    /// <summary>
    /// Resets the uid, the good id and the button label before dispatching, so each call starts
    /// with nothing selected. For equip, objId must be a whole number, since long.Parse throws on
    /// anything else. An unknown classId hides the panel.
    /// </summary>
    public void Init(string classId, string propId, string objId)
    {
        equipUid = -1;
        goodId = string.Empty;
        useBtnText.text = "使用";
        if (classId == "player")
        {
            InitPlayer(propId);
        }
        else if (classId == "equip")
        {
            InitEquip(long.Parse(objId));
        }
        else if (classId == "good")
        {
            InitGood(objId);
        }
        else if (classId == "hero")
        {
            InitHero(objId);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }


    //装备实例Id
    void InitEquip(long equipUId)
    {
        equipUid = equipUId;
        goodId = string.Empty;
        // For equipment the use button gets a detail label, matching the detail page it opens.
        useBtnText.text = "详情";
        player.ClearUI();
        good.ClearUI();
        //显示详细信息
        var ge = GrowFun.Ins.growFullPlayer.GetGrowEquipByUid(equipUId);
        equip.FreshUI(ge);
    }
    void InitGood(string goodId)
    {
        equipUid = -1;
        this.goodId = goodId;
        // suipian, equip_suipian and girl_suipian each get their own button label; any other type
        // gets the default use label.
        if (gg.modelData.good_type == DictGoodTypeEnum.suipian.ToString())
        {
            useBtnText.text = "召唤";
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.equip_suipian.ToString())
        {
            useBtnText.text = "合成";
        }
        else if (gg.modelData.good_type == DictGoodTypeEnum.girl_suipian.ToString())
        {
            useBtnText.text = "宠幸";
        }
        else
        {
            useBtnText.text = "使用";
        }
        player.ClearUI();
        equip.CLearUI();
        good.FreshUI(goodId);

        DictGood.Model dictGood = GrowFun.Ins.growFullPlayer.GetGrowGood(goodId).modelData;
    }
    void InitPlayer(string propId)
    {
        equipUid = -1;
        goodId = string.Empty;
        // Clears the good and equip panels before the player panel shows propId.
        good.ClearUI();
        equip.CLearUI();
        player.FreshUI(propId);

        DictPlayerProp.Model model = DictDataManager.Instance.dictPlayerProp.GetModel(propId);
        useBtnText.text = "使用";
      
    }
    void InitHero(string objId)
    {

    }
    /// <summary>
    /// Clears all three panels but leaves equipUid and goodId as they are.
    /// </summary>
    public void ClearUI()
    {
        good.ClearUI();
        equip.CLearUI();
        player.ClearUI();
    }

    
}
