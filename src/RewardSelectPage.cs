/*
 * Lets the player choose one reward from a box good. On open it reads the boxSelectGoodId option
 * and turns each dictionary row for that box into a Drop, with one pooled toggle per drop.
 * OnSelectItem records the chosen toggle index. The ok button sends the chosen drop together with
 * a -1 change on the box good as baoxiang_box_select_one. When the server replies it pops a
 * message and closes. selectIndex indexes the drops field, so toggle order must match drop order.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;
using Grow;
using Com.Communication;
using ProtoBuf;

public class RewardSelectPage : UIPage
{
    public ToggleHelper helperPrefab;
    public UIToggleGroupComponent attribute;
    public GameObject ok;

    private string boxSelectGoodId;
    /// <summary>
    /// This is set in ShowRewards and read by the ok handler at click time.
    /// </summary>
    private List<Drop> drops;

    public UIItemPoolCtrl<ToggleHelper> pool = new UIItemPoolCtrl<ToggleHelper>();

    private int selectIndex;

    public override void DoLoad()
    {
        helperPrefab.gameObject.SetActive(false);

        // The handler is registered once, but it reads drops and selectIndex when clicked, so it
        // always uses the most recent open.
        UGUIEventListener.Get(ok).onClick = (go) =>
        {
            var drop = drops[selectIndex];
            UpdateData updateData = new UpdateData();
            updateData.AddDrop(drop);
            // Records a change of -1 on the box good identified by boxSelectGoodId alongside the
            // chosen drop.
            updateData.Add("good", string.Empty, boxSelectGoodId, -1);
            var csSyncInstData = updateData.ToNetData();

            // The message and Close run only in the reply callback, so the page stays open until
            // the server responds.
            GrowNet.PushSyncInstData(csSyncInstData, GrowNet.CSMessageType.baoxiang_box_select_one, (Com.Communication.SCSyncInstData obj) =>
            {
                var dropString = CommonDataUtil.GetDropToString(drop);
                UIBoxManager.Instance.CreatePopMessage(dropString);
                Close();
            }, true);
        };
    }

    public GrowGood _gg
    {
        get
        {
            return GrowFun.Ins.growFullPlayer.GetGrowGood(boxSelectGoodId);
        }
    }

    protected override void DoOpen()
    {
        boxSelectGoodId = GetOptionValue("boxSelectGoodId");
        // This local shadows the drops field; the field is assigned inside ShowRewards.
        var drops = new List<Drop>();
        var boxs = DictDataManager.Instance.dictGoodBaoxiang.GetModels(boxSelectGoodId);


        foreach (var model in boxs)
        {
            var drop = new Drop();
            drop.className = model.class_id;
            drop.propName = model.prop_id;
            drop.objNum = model.obj_num;
            drop.objName = model.obj_id;

            drops.Add(drop);
        }

        ShowRewards(drops);
    }

    private void ShowRewards(List<Drop> drops)
    {
        this.drops = drops;
        foreach (var drop in drops)
        {
            // Helpers are created in drop order under the toggle group, so toggle index i
            // corresponds to drops[i].
            var helper = pool.GetTaskItem(attribute.transform, helperPrefab);
            var rewardItemComponent = helper.GetComponentInChildren<RewardItemComponent>(true);
            rewardItemComponent.SetIcon(drop.className, drop.propName, drop.objName, drop.objNum);
        }

        // The toggle group is loaded only after all helpers exist, then opened on the first
        // toggle, index 0.
        attribute.DoLoad(OnSelectItem);
        attribute.OpenWithToggleIndex(0);
    }

    private void OnSelectItem(int obj)
    {
        selectIndex = obj;
    }

    protected override void DoClose()
    {
        // Hiding the pool lets the next open reuse helpers for a possibly different box.
        pool.Hide();
    }
}
