/*
 * Shows a pretend enemy search between fights, then moves to Battling. Enter clears the current
 * copy, picks a countdown and calls CheckEnemy, which reschedules itself every second on
 * viewManager's timer until a fight can start; Leave deletes that timer.
 */
using Battle.Logic;
using System.Linq;
using DG.Tweening;
using System.Text;
using MILAREL.UI;

namespace View
{
    public class ViewSearchState : ViewBaseState
    {
        private TimeEventHandler spaceSearchHandler;
        private int searchCount = 0;
        private int showSearchCount = 5;

        public ViewSearchState(ViewState state, ViewController controller) : base(state, controller)
        {
        }

        /// <summary>
        /// 如果业务是发起战斗
        /// </summary>
        void CheckEnemy()
        {
            // Peeked, not taken, so the request stays queued for Battling.
            var nextRequest = _ctrl.viewManager.PeekNextRequestCopy();
            //战斗管理器
            if (_ctrl.viewManager.viewManagerType == ViewManager.ViewManagerType.Battle)
            {
                // With no queued request or an IsNormalNormal one the log counts down; any other
                // request starts the battle at once. searchCount-- logs before decrementing: from
                // 2 it logs 2, then 1 a second later, then enters Battling one more second after
                // that.
                if (nextRequest == null || nextRequest.IsNormalNormal)
                {
                        //玩家未选择 或 boss
                        StringBuilder str = new StringBuilder();
                        str.Append("正在搜索敌人" + searchCount--);
                        _ctrl.viewManager.battlePage.PostLog(str);
                        spaceSearchHandler = _ctrl.viewManager.timeEventManager.CreateEvent(() =>
                        {
                            if (searchCount <= 0)
                            {
                                Goto(ViewState.Battling);
                            }
                            else
                            {
                                CheckEnemy();
                            }
                        }, 1);
                }
                else
                {
                    Goto(ViewState.Battling);
                }
            }
            else
            {
                //其他战斗
                if (nextRequest == null)
                {
                    // Outside the Battle manager it only polls every second until a request is
                    // queued, with no countdown or log.
                    spaceSearchHandler = _ctrl.viewManager.timeEventManager.CreateEvent(() =>
                    {
                        CheckEnemy();
                    }, 1);
                }
                else
                {
                    Goto(ViewState.Battling);
                }
            }
        }

        protected override void Enter(FSM.FSMParam<ViewState> enterParam)
        {
            base.Enter(enterParam);

            _ctrl.currentCopyData = null;

            // Integer Random.Range excludes the upper bound, so this gives 1 to 4 with
            // showSearchCount at 5.
            searchCount = UnityEngine.Random.Range(1, showSearchCount);
            
            //显示搜索页,检查敌人
            CheckEnemy();
        }

        protected override void Leave(FSM.FSMParam<ViewState> leaveParam)
        {
            TimeEventManager.Delete(spaceSearchHandler);

            base.Leave(leaveParam);
        }

        protected override void Tick(float delta)
        {
            base.Tick(delta);
        }
    }
}
