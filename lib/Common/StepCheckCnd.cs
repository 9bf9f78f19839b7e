/*
 * Bundles the channel conditions a step check is run against: ranges, aux channel ranges, system
 * settings, the reset flag, device type and device. Step9.CheckStep reads only CurrRange and
 * VoltRange, and a zero range skips that check.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 检查工步所依据的通道条件：量程(电流 mA，电压 mV)、辅助通道与系统设置
    /// </summary>
    public class StepCheckCnd
    {
        public List<float> ListStepRange { get; set; } = new List<float>();
        public float CurrRange { get; set; }
        public int VoltRange { get; set; }
        public bool HaveAux { get; set; }
        public int AuxVoltRange { get; set; }
        public int AuxTempRange { get; set; }
        public SystemSet SysSet { get; set; }
        /// <summary>
        /// 通道重置(工步重置)时的检查
        /// </summary>
        public bool IsStepReset { get; set; }
        public DevType.type DevType { get; set; }
        public Device Dev { get; set; }

        public StepCheckCnd()
        {
        }

        public StepCheckCnd(List<float> listStepRange, float currRange, int voltRange, bool haveAux, int auxVoltRange, int auxTempRange,
            SystemSet sysSet, bool bStepReset, DevType.type devType, Device dev)
        {
            // A null list is replaced by an empty one, so ListStepRange is never null after this
            // constructor; all other arguments are stored as given.
            ListStepRange = listStepRange ?? new List<float>();
            CurrRange = currRange;
            VoltRange = voltRange;
            HaveAux = haveAux;
            AuxVoltRange = auxVoltRange;
            AuxTempRange = auxTempRange;
            SysSet = sysSet;
            IsStepReset = bStepReset;
            DevType = devType;
            Dev = dev;
        }
    }
}
