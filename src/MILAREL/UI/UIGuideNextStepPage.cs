/*
 * A page that adds nothing to the base UIPage open behaviour.
 */
using UnityEngine;

namespace MILAREL.UI
{
    public class UIGuideNextStepPage : UIPage
    {
        protected override void DoOpen()
        {
            base.DoOpen();
        }
    }
}
