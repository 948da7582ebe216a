/*
 * Waits for a notification reporting a finished normal boss copy. Start registers an observer and
 * leaves the action pending, and each OrderUpdate checks the flag.
 */
using UnityEngine;

namespace MILAREL.UI
{
    public class BattleChapterOverAction : EngineExeAction
    {
        private bool battleNormalBossOver;

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // The flag is reset before observing, and returning false keeps the action open until
            // OnOrderUpdate sees true.
            this.battleNormalBossOver = false;
            NotificationCenter.Default.AddObserver(this, new Selector(OnEndCopy), 1003);
            return false;
        }

        private void OnEndCopy(Notification notification)
        {
            // Copies that are not normal bosses leave the flag unchanged, so the action keeps
            // waiting.
            var copyVerify = notification.info as RequestCopy;
            if (copyVerify.IsNormalBoss)
            {
                battleNormalBossOver = true;
            }
        }

        protected override bool OnOrderUpdate()
        {
            return battleNormalBossOver;
        }
    }
}
