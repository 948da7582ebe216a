/*
 * Holds one task record and a state computed on the client. modelData is found by the record's
 * group and order in dictRewardTask. SetRealState either keeps the server state or, for a task
 * still marked NotCompleted, runs its BaseCheckCondition to see whether it is already done.
 */
using Com.Communication;

namespace Grow {
    public class GrowTask {
        public string key {
            get {
                return modelData.group;
            }
        }
        public DictRewardTask.Model modelData {
            get {
                // The task row is indexed by taskGroup first, then by taskOrder within that group.
                return DictDataManager.Instance.dictRewardTask.TaskDict[instTask.taskGroup][instTask.taskOrder];
            }
        }
        public PBInstTask instTask;

        /// <summary>
        /// Stays 0, which equals NotCompleted, until SetRealState is first called; GetRealState
        /// returns whatever the last call stored.
        /// </summary>
        private int realState;//客户端计算值

        public GrowTask(GrowFullPlayer parentPlayer, PBInstTask task) {
            this.instTask = task;
        }

        public void Update(PBInstTask task) {
            this.instTask = task;
        }

        private bool CheckTaskState() {
            BaseCheckCondition taskCondition = BaseCheckCondition.GetConditonObject(modelData.id);
            return taskCondition.CheckCondition();
        }

        public void SetRealState() {
            // Only NotCompleted is checked again locally; HadGetReward, HadCompleted and
            // NotGetTask are copied as the server sent them.
            if(this.instTask.state == (int)TaskState.NotCompleted) {
                if(CheckTaskState()) {
                    realState = (int)TaskState.HadCompleted;
                } else {
                    realState = (int)TaskState.NotCompleted;
                }
            } else {
                realState = this.instTask.state;
            }
        }

        public int GetRealState() {
            return realState;
        }

        public enum TaskState {
            HadGetReward = -1,
            NotCompleted = 0,
            HadCompleted = 1,
            NotGetTask = 2,
        }
    }
}
