/*
 * Holds completion flags for the guide units and tracks which unit is shown. The flags are parsed
 * from a server string that has one digit character per unit.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Grow
{
    /// <summary>
    /// 玩家引导数据
    /// </summary>
    public class GrowGuideData
    {
        #region 公有变量
        public List<GuideUnitData> units= new List<GuideUnitData>();
        /// <summary>
        /// 当前显示的步骤id，-1表示当前无步骤
        /// </summary>
        public int currentUnitID = -1;
        #endregion


        #region 公有方法
        internal void SetIsShowed(int unitID)
        {
            // unitID is used directly as the list index, which works because Init adds the units
            // in id order starting from 0.
            units[unitID].isDone = true;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 解析本地数据，更新引导数据
        /// </summary>
        /// <param name="stepData"></param>
        /// <param name="unitData"></param>
        private void Init(StringBuilder unitData, string stepData)
        {
            units.Clear();

            //先解析大步骤
            for (int i = 0; i < 128; ++i)
            {
                // Init always builds 128 units, and positions past the end of the string default
                // to not done. So "101" marks units 0 and 2 as done, and units 1 and 3 to 127 as
                // not done.
                int isDone = 0;
                if (unitData.Length > i)
                {
                    // Each character is parsed as an integer, so a non-digit character throws; any
                    // nonzero digit counts as done.
                    isDone = int.Parse(unitData[i].ToString());
                }
                int stepID = -1;
                if (stepData.Length > i)
                {
                    stepID = Convert.ToInt32(stepData[i].ToString(), 16);
                }

                GuideUnitData tmpUnit = new GuideUnitData();
                tmpUnit.unitID = i;
                tmpUnit.isDone = isDone == 0 ? false : true;
                units.Add(tmpUnit);
            }

            currentUnitID = -1;
        }

        public void SetDataBySetverData(string guideUnitData)
        {
            StringBuilder unitData = new StringBuilder();
            unitData.Append(guideUnitData);
            // Only the unit string comes from the server; the step string passed here is empty.
            Init(unitData, string.Empty);


            MILARELDebug.LogGuideExe("<color=orange>大步骤信息:" +
                                  unitData +
                                   "</color>"
                                   );

        }
        #endregion
    }
}
