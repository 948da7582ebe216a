/*
 * Shows the player's level progress and a list of name/value rows for the current player. Fresh
 * first hides every pooled row through Clear, then reads the live player from
 * GrowFun.Ins.growFullPlayer and the level table from DictDataManager. It fills the experience
 * text and slider, then takes one pooled row per fact from the grid. Awake hides the template
 * prefab so that only pooled copies appear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Com.Communication;
using Grow;

public class PlayerInfoUI : MonoBehaviour
{
    public GridLayoutGroup grid;
    public DongFuProduceItem itemPrefab;
    public Slider playerExp;
    public Text exp;

    /// <summary>
    /// Holds the row instances for the grid; Hide and GetTaskItem on it are the only way rows are
    /// released and taken.
    /// </summary>
    public UIItemPoolCtrl<DongFuProduceItem> pool = new UIItemPoolCtrl<DongFuProduceItem>();

    void Awake()
    {
        // The prefab is only a template for the pool, so it is kept inactive.
        itemPrefab.gameObject.SetActive(false);
    }

    public void Clear()
    {
        pool.Hide();
    }
    public void Fresh()
    {
        Clear();

        int playerLevel = GrowFun.Ins.growFullPlayer.playerLev;
        // The level model's exp is the amount needed for the current level and is the denominator
        // of the progress values below.
        DictPlayerLevel.Model dictPlayerLevelModel = DictDataManager.Instance.dictPlayerLevel.GetModel(playerLevel);

        exp.text = GrowFun.Ins.growFullPlayer.exp + "/" + dictPlayerLevelModel.exp;
        // Both operands are cast to float so the division does not truncate to an integer; for
        // example, exp 150 against a level value of 300 gives 0.5.
        playerExp.value = (float)((float)GrowFun.Ins.growFullPlayer.exp / (float)dictPlayerLevelModel.exp);

        // Each GetTaskItem call yields one more row under the grid, and the same local is reused
        // for the next row.
        DongFuProduceItem itemController = pool.GetTaskItem(grid, itemPrefab);
        itemController.itemName.text = "角色区服:";
        itemController.produceNum.text = GrowFun.Ins.growFullPlayer.instPlayer.zoneId.ToString();

        itemController = pool.GetTaskItem(grid, itemPrefab);
        itemController.itemName.text = "角色ID:";
        itemController.produceNum.text = GrowFun.Ins.growFullPlayer.instPlayer.id.ToString();

        itemController = pool.GetTaskItem(grid, itemPrefab);
        itemController.itemName.text = "侠士等级:";
        itemController.produceNum.text = GrowFun.Ins.growFullPlayer.playerLev.ToString();

        itemController = pool.GetTaskItem(grid, itemPrefab);
        itemController.itemName.text = "境界等级:";
        itemController.produceNum.text = GrowFun.Ins.growFullPlayer.jingjieLevModel.name;


        itemController = pool.GetTaskItem(grid, itemPrefab);
        itemController.itemName.text = "阅历等级:";
        itemController.produceNum.text = GrowFun.Ins.growFullPlayer.yueliLevModel.name;

        itemController = pool.GetTaskItem(grid, itemPrefab);
        itemController.itemName.text = "Vip等级:";
        itemController.produceNum.text = GrowFun.Ins.growFullPlayer.growSimplePlayer.vipLev.ToString();

        //门派地位
        if (GrowFun.Ins.growFullPlayer.growMenPai.menpaiId > 0)
        {
            // The sect status row is added only when menpaiId is positive, so a player without a
            // sect gets one row fewer.
            itemController = pool.GetTaskItem(grid, itemPrefab);
            itemController.itemName.text = "门派地位:";
            itemController.produceNum.text = GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei_model.name;
        }

        //侠士属性
        List<string> coinPropList = new List<string> { "coin", "ruby", "skill_point", "equip_val", "hero_val", "girl_val", "xiuwei_val", "yueli_val", "wencai_val", "mingsheng_val", "menpai_weiwang", "menpai_gongxian", "menpai_boss_coin", "menpai_jiyuan_val" };
        // For each key, the amount comes from the player's grow numbers and the label comes from
        // the player-prop table, coloured by that prop's qulity field.
        foreach (string propstr in coinPropList)
        {
            long num = GrowFun.Ins.growFullPlayer.GetGrowNum("player", propstr, string.Empty);
            DictPlayerProp.Model dictPlayerProp = DictDataManager.Instance.dictPlayerProp.GetModel(propstr);
            string value = RichTextUtil.AddColor(dictPlayerProp.propName, dictPlayerProp.qulity);
            DongFuProduceItem controller = pool.GetTaskItem(grid, itemPrefab);
            controller.gameObject.SetActive(true);
            controller.itemName.text = value + ":";
            // The amount is shown with an X prefix, so 250 becomes "X250".
            controller.produceNum.text = "X" + num;
            // Re-parents the row under the grid transform with SetCenterParent after it is filled.
            controller.transform.SetCenterParent(grid.transform);
        }

    }
}
