using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 工步的限制参数：电流、电压、截止条件、跳转
    /// </summary>
    public class StepLimit
    {
        public string limitCurr = "";
        public string limitVolt = "";
        public string cutoffVolt = "";
        public string cutoffCurr = "";
        public string stepTime = "";
        public string record = "";
        /// <summary>
        /// 循环/跳转的起始工步号（文字）
        /// </summary>
        public string startStepID = "";
        public List<ConditionStep> ListCondition = new List<ConditionStep>();

        /// <summary>
        /// startStepID 的数值，空或非数字为 0
        /// </summary>
        public int StartStepIDInt
        {
            get
            {
                int id;
                return int.TryParse(startStepID, out id) ? id : 0;
            }
        }
    }
}
