/*
 * Guide condition built on BaseTrigger: Init records the owning step and model, then parses
 * condition_args into vals.
 */
namespace MILAREL.UI
{
    public class GuideExeCondition : BaseTrigger
    {
        public GuideExeStep owner { get; protected set; }
        public DictGuideCondition.Model modelData;

        public void Init(GuideExeStep step, DictGuideCondition.Model modelData)
        {
            this.owner = step;
            this.modelData = modelData;
            Init(modelData.condition_args);
        }

        /// <summary>
        /// Subclasses override this; the default never passes.
        /// </summary>
        public virtual bool CheckCondition()
        {
            return false;
        }
    }
}
