/*
 * Resends one sync request until the server reports success, then runs the success handler.
 * StartSend starts a coroutine that calls Send on each tick when no request is in flight. Send
 * skips its turn while the HTTP manager is busy and asks beforeHandler for a fresh CSSyncInstData
 * on every attempt. The wait between ticks doubles up to 5 seconds.
 */
using UnityEngine;
using System.Collections;
using Com.Communication;


namespace Grow
{
    public class GrowMsgMustSuccessCtrl
    {
        public delegate CSSyncInstData BeforeHandler();
        public delegate void SuccessHandler();

        private bool sending = false;
        private bool successRecieve = false;
        /// <summary>
        /// Wait between ticks in real-time seconds. StartSend does not reset it, so a reused
        /// instance starts from the grown delay.
        /// </summary>
        private float duration = 0.5f;

        public SuccessHandler successHandler;
        public BeforeHandler beforeHandler;

        private RunCoroutine tick;

        public void StartSend(SuccessHandler handler, BeforeHandler beforeHandler)
        {
            this.successHandler = handler;
            this.beforeHandler = beforeHandler;
            sending = false;
            successRecieve = false;
            tick = RunCoroutine.Run(_Tick());
        }



        /// <summary>
        /// Only halts the coroutine; the handlers and flags keep their values.
        /// </summary>
        public void Stop()
        {
            RunCoroutine.Stop(tick);
            this.tick = null;
        }

        private void Send()
        {
            if (NetManager.Instance.httpManager.sending)
            {
                sending = false;
                return;
            }

            var syncData = beforeHandler();


            // sending takes the return value of PushSyncInstData and is cleared when the response
            // arrives. A failed reply therefore lets the next tick send again.
            sending = GrowNet.PushSyncInstData(syncData, GrowNet.CSMessageType.Normal, (obj) =>
            {
                if (obj)
                {
                    successHandler();
                    successRecieve = true;
                }


                sending = false;
            }, false);
        }

        IEnumerator _Tick()
        {
            while (true)
            {
                // Success ends the loop; otherwise only Stop halts it.
                if (successRecieve)
                {
                    break;
                }

                if (sending == false)
                {
                    //没有请求
                    Send();
                }

                yield return new WaitForSecondsRealtime(duration);

                // Doubling and then clamping gives waits of 0.5, 1, 2, 4, 5, 5 seconds.
                duration += duration;
                duration = Mathf.Clamp(duration, 0, 5);
            }
        }
    }
}
