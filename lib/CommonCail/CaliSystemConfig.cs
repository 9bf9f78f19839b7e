using System.Collections.Generic;

namespace Common.Cail
{
    /// <summary>
    /// 校准系统配置
    /// </summary>
    public class CaliSystemConfig
    {
        /// <summary>
        /// 精度校验类型选择
        /// </summary>
        public class PrecType
        {
            public bool bCV { get; set; }
            public bool bDV { get; set; }
            public bool bCC { get; set; }
            public bool bDC { get; set; }
            public bool bAuxDV { get; set; }
        }

        /// <summary>
        /// 为真时校验全部类型, 否则按 PrecTypeSel
        /// </summary>
        public bool PrecisDefault { get; set; }
        public PrecType PrecTypeSel { get; set; } = new PrecType();
        /// <summary>
        /// 需要校验的电流量程, 从 1 开始
        /// </summary>
        public List<int> listCaliAccuNeedCaliRange { get; set; } = new List<int>();
        /// <summary>
        /// 精度校验点, 量程的百分比
        /// </summary>
        public List<double> listCaliAccuPointPercent { get; set; } = new List<double>();
        public CailEnum.TempCaliProbetype tempCaliProbetype { get; set; }
        public bool OpenTemperatureCompensation { get; set; }
        public CailEnum.AuxAutoCali AuxEquipAdjustMode { get; set; }
        /// <summary>
        /// 工装切换等待时间, ms
        /// </summary>
        public int ToolWaitTime { get; set; }
    }
}
