/*
 * Highlights a child object on a named UI page with the guide overlay and waits for the player to
 * interact with it. Start locates the object and shows the guide. It then hooks a click, drag or
 * press handler onto the cover's target sign and leaves the action pending. The handler hides the
 * guide, sets buttonClicked, and usually forwards the click to the real object. OrderUpdate
 * completes the action once the flag is set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MILAREL.UI
{
    public class GuideAnniuButtonPathAction : EngineExeAction
    {
        protected GameObject tipObj;
        protected bool buttonClicked;
        private bool isNeedTargetCallBack = true;
        /// <summary>
        /// Needs "pageName" in vals, or the indexer throws. pos_index is a path under the page's
        /// root resolved by Transform.Find, so "a/b" finds child b under a. On any failure tipObj
        /// keeps its earlier value and false is returned.
        /// </summary>
        private bool RefreshTipObj()
        {
            GameObject tmpObj;
            UIPage page = UIPageManager.Instance.GetPage(vals["pageName"]);

            if (page == null)
            {
                Debug.LogError("not find page name:" + vals["pageName"]);
                return false;
            }
            tmpObj = page.gameObject;
            if (!vals.ContainsKey("pos_index"))
            {
                Debug.LogError("策划大爷没有填 pos_index:");
                return false;
            }
            Transform tmpPath = tmpObj.transform.Find(vals["pos_index"]);

            if (tmpPath == null)
            {
                Debug.LogError("not find page name:" + vals["pageName"] + " with child path:" + vals["pos_index"]);
                return false;
            }

            tipObj = tmpPath.gameObject;
            return true;
        }
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // If the target can't be found, the error is reported and true is returned, so the
            // action ends at once instead of waiting for a click.
            if (!RefreshTipObj())
            {
                StageMainManager.Instance.guideExeUnitManager.Error(guideStep);
                return true;
            }
            CoverSprites.HandType handType = CoverSprites.HandType.NONE;
            CoverSprites.AnchorType anchorType = CoverSprites.AnchorType.Absolut;
            Vector3 postion = Vector3.zero;
            string words = string.Empty;
            // HandType and AnchorType are parsed by enum name; an unknown name makes Enum.Parse
            // throw.
            if (vals.ContainsKey("HandType"))
            {
                handType = (CoverSprites.HandType)Enum.Parse(typeof(CoverSprites.HandType), vals["HandType"]);
            }
            if (vals.ContainsKey("AnchorType"))
            {
                anchorType = (CoverSprites.AnchorType)Enum.Parse(typeof(CoverSprites.AnchorType), vals["AnchorType"]);
            }
            // Setting say_posX also requires say_posY.
            if (vals.ContainsKey("say_posX"))
            {
                postion.x = int.Parse(vals["say_posX"]);
                postion.y = int.Parse(vals["say_posY"]);
            }
            if (vals.ContainsKey("say"))
            {
                words = vals["say"];
            }
            int index = -1;
            if (vals.ContainsKey("ParticleIndex"))
            {
                index = int.Parse(vals["ParticleIndex"]);
            }
            // squareSpace defaults to false and skipBtn to true; any nonzero integer means true.
            bool isSquareSpace = false;
            if (vals.ContainsKey("squareSpace"))
            {
                isSquareSpace = int.Parse(vals["squareSpace"]) == 0 ? false : true;
            }
            bool isSkipBtn = true;
            if (vals.ContainsKey("skipBtn"))
            {
                isSkipBtn = int.Parse(vals["skipBtn"]) == 0 ? false : true;
            }
            GuideManager.Instance.ShowNewGuide(tipObj, words, postion, index, handType, anchorType, isSquareSpace, isSkipBtn);
            string onDrag = "0";
            // A missing key leaves onDrag null, which takes the click branch. "1" hooks drag, "2"
            // hooks press, and other numbers hook click; non-numeric text makes int.Parse throw.
            vals.TryGetValue("onDrag", out onDrag);
            GameObject target = GuideManager.Instance.GuildCoverPanel.GetComponent<CoverSprites>().TargetSign;
            if (string.IsNullOrEmpty(onDrag))
            {
                GuideButtonHelper.AddBehaviour(target).onClickEvent = OnButtonClick;
            }
            else if (int.Parse(onDrag) == 1)
            {
                GuideButtonHelper.AddBehaviour(target).onDragEvent = OnButtonClick;
            }
            else if (int.Parse(onDrag) == 2)
            {
                GuideButtonHelper.AddBehaviour(target).onPressEvent = OnButtonClick;
            }
            else
            {
                GuideButtonHelper.AddBehaviour(target).onClickEvent = OnButtonClick;
            }
            isNeedTargetCallBack = true;
            // Only the key's presence matters; any value turns forwarding off.
            if (vals.ContainsKey("noNeedCallBack"))
                isNeedTargetCallBack = false;
            // Reset before returning false so the pending action starts unclicked.
            buttonClicked = false;
            return false;
        }

        protected override bool OnOrderUpdate()
        {
            return buttonClicked;
        }

        private void OnButtonClick(PointerEventData data)
        {
            GuideManager.Instance.HideGuide();
            buttonClicked = true;
            // tipObj is looked up again so the forwarded click goes to whatever object is at the
            // path now.
            RefreshTipObj();
            if (isNeedTargetCallBack && tipObj != null)
            {
                tipObj.SendMessage("OnPointerClick", data);
            }
        }
    }
}
