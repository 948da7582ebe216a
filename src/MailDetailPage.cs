/*
 * Shows a mail's title, body and reward list. The rewards are parsed into drops from the mail's
 * reward string. The claim button sends a copy of the mail with state 2 together with the drops
 * and shows a reward page on success. The delete button asks the server to remove the mail and
 * closes the page on success. Button visibility depends on the drop count and mail state, and is
 * refreshed when a covering page is removed.
 */
using Grow;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using MILAREL.UI;

public class MailDetailPage : UIPage
{
    public Text title;
    public Text detail;
    public GameObject lingquBtn;
    public GameObject deleteBtn;
    public RewardSubComponent rewardSubComponent;
    public long mailId;

    /// <summary>
    /// Looks the mail up by mailId on every access, so it always reflects the player's current mail
    /// record.
    /// </summary>
    public GrowMail mailData { get { return GrowFun.Ins.growFullPlayer.mails[mailId]; } }

    List<Drop> drops;

    public override void DoLoad()
    {
        UGUIEventListener.Get(lingquBtn).onClick = (go) =>
        {
            // The mail is cloned so the state change goes only into the outgoing sync data.
            Com.Communication.PBInstMail newInstMail = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstMail>(mailData.instMail);
            newInstMail.state = 2;
            UpdateData updateData = new UpdateData();
            updateData.AddDrops(drops);
            Com.Communication.CSSyncInstData sendData = updateData.ToNetData();
            sendData.updateInstMails.Add(newInstMail);
            GrowNet.PushSyncInstData(sendData, GrowNet.CSMessageType.mail_lingqu, (obj) =>
            {
                if (obj == true)
                {
                    UIBoxManager.Instance.CreatRewardPage(drops);
                }
            }, true);
        };
        UGUIEventListener.Get(deleteBtn).onClick = (go) =>
        {
            GrowNet.PushSyncInstData(new Com.Communication.CSSyncInstData() { deleteMails = { mailId } }, GrowNet.CSMessageType.mail_delete, (obj) =>
            {
                if (obj == true)
                {
                    Close();
                }
            }, true);
        };
    }

    protected override void DoOpen()
    {
        mailId = long.Parse(GetOptionValue("mailId"));
        title.text = mailData.instMail.title;
        detail.text = mailData.instMail.detail;

        //得到奖励
        string[] rewardArray = CommonUtil.GetSplitString(mailData.instMail.reward, new char[] { '#', '.' }, StringSplitOptions.RemoveEmptyEntries);
        drops = new List<Drop>();
        foreach (var reward in rewardArray)
        {
            // The reward string is split on '#' and '.', then each entry on ','; for example
            // "a,b,c,5#d,e,f,2" gives two drops with counts 5 and 2. Entries with fewer than four
            // fields are skipped.
            string[] paramArray = CommonUtil.GetSplitString(reward, ',', StringSplitOptions.None);
            if (paramArray.Length >= 4)
            {
                Drop drop = new Drop();
                drop.className = paramArray[0];
                drop.propName = paramArray[1];
                drop.objName = paramArray[2];
                // A count that fails to parse leaves objNum at 0, but the drop is still added.
                int.TryParse(paramArray[3], out drop.objNum);
                drops.Add(drop);
            }
        }
        FreshUI();
        ShowRewards(drops);
    }

    void FreshUI()
    {
        // Claim shows only for unclaimed mail (state below 2) that has rewards; delete shows once
        // it is claimed or when there is nothing to claim.
        if (drops.Count > 0 && mailData.instMail.state < 2)
        {
            lingquBtn.SetActive(true);
        }
        else
        {
            lingquBtn.SetActive(false);
        }

        if (mailData.instMail.state == 2 || drops.Count == 0)
        {
            deleteBtn.SetActive(true);
        }
        else
        {
            deleteBtn.SetActive(false);
        }
    }

    /// <summary>
    /// When the reward page opened by a claim closes, this re-checks the mail state so the buttons
    /// match it.
    /// </summary>
    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        FreshUI();
    }


    protected override void DoClose()
    {
        rewardSubComponent.ClearRewards();
    }


    public void ShowRewards(List<Drop> drops)
    {
        rewardSubComponent.ShowRewards(drops);
    }

}
