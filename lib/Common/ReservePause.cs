using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 通道的预约暂停: 到指定循环/工步时暂停
    /// </summary>
    public class ReservePause
    {
        /// <summary>
        /// 预约的循环号和工步号; 文字为"当前"等非数字时数值为 0
        /// </summary>
        public class ReservePauseStepOrCycle
        {
            private string _cycleIDStr;
            private string _stepIDStr;

            public uint CycleID { get; set; }

            public uint StepID { get; set; }

            public string CycleIDStr
            {
                get { return _cycleIDStr ?? CycleID.ToString(); }
                set
                {
                    _cycleIDStr = value;
                    uint v;
                    CycleID = uint.TryParse(value, out v) ? v : 0;
                }
            }

            public string StepIDStr
            {
                get { return _stepIDStr ?? StepID.ToString(); }
                set
                {
                    _stepIDStr = value;
                    uint v;
                    StepID = uint.TryParse(value, out v) ? v : 0;
                }
            }
        }

        public List<ReservePauseStepOrCycle> ListReserveStepOrCycle { get; set; } = new List<ReservePauseStepOrCycle>();
    }
}
