/*
 * Renders one server entry in a scroll list: its name, a localized description, a colored state
 * label and an optional background sprite chosen by the zone's globalGUID. It keeps its list index
 * and reports it through onClickServer when clicked. Select tints the background to mark the
 * chosen entry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

namespace MILAREL.UI
{
    public class LoginServerItem : UIScroolRectItem
    {
        public Action<int> onClickServer;
        public Text serverName;
        public Text serverDetail;
        public Text serverState;
        public GameObject bk;

        public Color seColor;

        public string[] states = new string[] { "(火热)", "(开放)", "(维护)" };
        int zoneIndex;
        public void Init(Com.Communication.ZoneInfo zoneInfo, int i)
        {
            zoneIndex = i;
            serverName.text = zoneInfo.zoneName;
            // Because LanguageUtil.Get returns the key itself when no entry exists, the fallback
            // text appears only when an entry exists but its text is null or empty.
            string detail = LanguageUtil.Get("server_detail_" + zoneInfo.globalGUID);
            if (!string.IsNullOrEmpty(detail))
            {
                serverDetail.text = detail;
            }
            else
            {
                serverDetail.text = "暂无描述";
            }

            // The parsed state indexes states directly, so it must be 0, 1 or 2; 0 is shown red, 1
            // green and 2 gray.
            int zoneState = int.Parse(zoneInfo.zoneState);
            if (zoneState == 0)
            {
                serverState.text = RichTextUtil.AddColor(states[zoneState], Color.red);
            }
            else if (zoneState == 1)
            {
                serverState.text = RichTextUtil.AddColor(states[zoneState], Color.green);
            }
            else
            {
                serverState.text = RichTextUtil.AddColor(states[zoneState], Color.gray);
            }








            // If no sprite exists for this zone, the background keeps its current sprite.
            Sprite s = SpritePackerManager.Instance.GetSprite("2dui_cangbaoshi", "2dui_cangbaoshi_" + zoneInfo.globalGUID);
            if (s != null)
            {
                bk.GetComponent<Image>().sprite = s;
            }

        }

        protected override void OnClick()
        {
            if (onClickServer != null)
            {
                onClickServer(zoneIndex);
            }
        }

        public void Select(bool s)
        {
            if (s)
            {
                bk.GetComponent<Image>().color = seColor;
            }
            else
            {
                bk.GetComponent<Image>().color = Color.white;
            }
        }
    }
}
