namespace Grow
{
    /// <summary>
    /// 引导大步骤数据
    /// </summary>
    public class GuideUnitData
    {
        public int unitID;//大步骤id
        public bool isDone;//是否已完成

    }
}
