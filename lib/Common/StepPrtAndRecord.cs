/*
 * Record triggers and protection limits shared by a 9-series step (StepItem9.Prt) and by the whole
 * file (Step9.GlobalPrt). Every field starts as empty text, so an unchanged object sets nothing.
 */
namespace Common
{
    /// <summary>
    /// 9系列工步(或全局)的记录条件与保护: 以基本单位的文字保存, 不设为空
    /// </summary>
    public class StepPrtAndRecord
    {
        public string RecordTime = "";
        public string RecordCurr = "";
        public string RecordVolt = "";
        public string PrtVoltH = "";
        public string PrtVoltL = "";
        public string PrtCurrH = "";
        public string PrtCurrL = "";
        public string PrtCapH = "";
        public string PrtEngH = "";
        public string PrtTempH = "";
        public string PrtTempL = "";
        /// <summary>
        /// 单体(辅助)电压上下限
        /// </summary>
        public string PrtSingleVoltH = "";
        public string PrtSingleVoltL = "";
    }
}
