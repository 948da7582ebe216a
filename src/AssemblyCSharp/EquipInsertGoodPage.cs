/*
 * Lists every gem-type good the local player holds at least one of, and lets the player put the
 * picked gem into one gem slot of one piece of equipment. DoOpen reads the equipment uid and the
 * slot index from the page options, then fills the grid from the pool. OnClickEquipGood writes the
 * new gem into the local slot array and pushes the whole change to the server. The page closes
 * once the server confirms.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine.UI;
using MILAREL.UI;

namespace AssemblyCSharp
{
    public class EquipInsertGoodPage : UIPage
    {
        public EquipInsertGoodItem component;
        public GridLayoutGroup grid;

        private int goodPos;
        private long equipUid;
        private UIItemPoolCtrl<EquipInsertGoodItem> pool = new UIItemPoolCtrl<EquipInsertGoodItem>();

        public override void DoLoad()
        {
            component.gameObject.SetActive(false);
        }

        protected override void DoClose()
        {
            pool.Hide();
        }

        protected override void DoOpen()
        {
            // long.Parse and int.Parse throw if the option is missing or is not a number, so the
            // opener must always pass both equipUid and goodPos.
            equipUid = long.Parse(GetOptionValue("equipUid"));
            goodPos = int.Parse(GetOptionValue("goodPos"));

            List<DictGood.Model> modelDatas = DictDataManager.Instance.dictGood.GetGoodsByType(DictGoodTypeEnum.baoshi.ToString());
            foreach (DictGood.Model modelData in modelDatas)
            {
                Grow.GrowGood gg = Grow.GrowFun.Ins.growFullPlayer.GetGrowGood(modelData.id);
                // Goods the player has no record of, or holds zero of, are skipped, so only usable
                // gems are offered.
                if (gg == null)
                {
                    continue;
                }
                if (gg.instGood.goodNum <= 0)
                {
                    continue;
                }
                EquipInsertGoodItem item = pool.GetTaskItem(grid, component);
                item.Init(modelData.id, OnClickEquipGood);
            }
            // pool.index is used as the number of items placed in this pass, which sizes the grid.
            grid.SetGridAdaption(pool.index, false);
        }

        private void OnClickEquipGood(string goodId)
        {
            Grow.GrowEquip growEquip = Grow.GrowFun.Ins.growFullPlayer.GetGrowEquipByUid(equipUid);
            // The slot is overwritten locally before the push, so GetBaoshiString below already
            // includes the new gem.
            string oldGood = growEquip.baoshiGoods[goodPos];
            growEquip.baoshiGoods[goodPos] = goodId;
            Grow.UpdateData update = new Grow.UpdateData();
            // Stock moves one for one: the gem that was in the slot comes back, and the picked one
            // is used. For example, if slot 1 held A and B is picked, A goes up by 1 and B goes
            // down by 1.
            if (!string.IsNullOrEmpty(oldGood))
            {
                update.AddGood(oldGood, 1);
            }
            if (!string.IsNullOrEmpty(goodId))
            {
                update.AddGood(goodId, -1);
            }
            string baoshiGoods = growEquip.GetBaoshiString();
            // The equipment record is deep-cloned so the outgoing message carries the new gem
            // string without editing growEquip.instEquip directly.
            Com.Communication.PBInstEquip newInstEquip = Serializer.DeepClone<Com.Communication.PBInstEquip>(growEquip.instEquip);
            newInstEquip.baoshiGoods = baoshiGoods;
            Com.Communication.CSSyncInstData syncInstData = update.ToNetData();
            syncInstData.updateInstEquips.Add(newInstEquip);
            Grow.GrowNet.PushSyncInstData(syncInstData, Grow.GrowNet.CSMessageType.equip_insert_baoshi, (obj) =>
            {
                if (obj)
                {
                    Close();
                }
            }, true);
        }
    }
}
