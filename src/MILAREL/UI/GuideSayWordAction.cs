/*
 * Shows guide text at an optional position and anchor, and waits for a tap. Start reads "state",
 * the coordinates and the anchor, displays the text, and hooks OnClick onto the text object. It
 * returns false so the action stays pending. OrderUpdate finishes it once OnClick has set
 * buttonClicked.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MILAREL.UI
{
    public class GuideSayWordAction : EngineExeAction
    {
        protected bool buttonClicked;
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            string words = string.Empty;
            Vector3 postion = Vector3.zero;
            CoverSprites.AnchorType anchorType = CoverSprites.AnchorType.Absolut;
            if (vals.ContainsKey("state"))
            {
                words = vals["state"];
            }
            // The position is applied only when both coordinates are present; otherwise it stays
            // at zero.
            if (vals.ContainsKey("say_posX") && vals.ContainsKey("say_posY"))
            {
                postion.x = int.Parse(vals["say_posX"]);
                postion.y = int.Parse(vals["say_posY"]);
            }
            if (vals.ContainsKey("AnchorType"))
            {
                // An unknown anchor name makes Enum.Parse throw.
                anchorType = (CoverSprites.AnchorType)Enum.Parse(typeof(CoverSprites.AnchorType), vals["AnchorType"]);
            }
            GuideManager.Instance.ShowPageState(words, postion, anchorType);
            GuideButtonHelper.AddBehaviour(GuideManager.Instance.GuidePageStateWord).onClickEvent = OnClick;
            return false;
        }

        protected override bool OnOrderUpdate()
        {
            return buttonClicked;
        }

        private void OnClick(PointerEventData data)
        {
            buttonClicked = true;
        }
    }
}
