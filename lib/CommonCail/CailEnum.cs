namespace Common.Cail
{
    /// <summary>
    /// 校准用枚举
    /// </summary>
    public class CailEnum
    {
        /// <summary>
        /// 箱子类型: 主通道箱, 辅助通道箱
        /// </summary>
        public enum BoxType
        {
            MAINBOX,
            AUXBOX,
        }

        /// <summary>
        /// 温度校准探头类型
        /// </summary>
        public enum TempCaliProbetype
        {
            TMC_AC350_PT100_NTC_PROBE,
        }

        /// <summary>
        /// 辅助通道校准方式
        /// </summary>
        public enum AuxAutoCali
        {
            ControlAuxMode = 1,//校准控制器校辅模式
            CaliAuxDv = 2,//设备侧校辅
        }

        /// <summary>
        /// 校准类型是否按量程逐个校准
        /// </summary>
        public enum MultType
        {
            SingleRange,
            MultRange,
        }

        public enum DA_ADType
        {
            DA,
            AD,
        }
    }
}
