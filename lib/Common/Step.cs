using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 工步文件：文件信息与工步表
    /// </summary>
    public class Step
    {
        public string Creator = "";
        public string Remark = "";
        public string BatteryMass = "";
        public string NominalCapacity = "";
        public string StepFileName = "";
        public List<StepItem> ListStep = new List<StepItem>();
        /// <summary>
        /// 工步用到的DBC、SMBus与自定义变量
        /// </summary>
        public List<DBC> ListDbc = new List<DBC>();
        public SMBUS Smbus = new SMBUS();
        public Grouping CusVarGroup = new Grouping();

        /// <summary>
        /// 倍率的基准: 按标称容量(C)、电流(A)、能量(kW、W)各一段, *_OCCUPY 为段尾
        /// </summary>
        public enum RateType
        {
            C,
            C_BASE_OCCUPY,
            A,
            A_BASE_OCCUPY,
            KW_M,
            W_M,
        }

        public RateType RateTypee = RateType.C;

        /// <summary>
        /// 物料量(BatteryMass)的单位: 容量段 mAh, 电流段 A, kW 段 Wh, W 段 kWh
        /// </summary>
        public static Unit.UnitIndex GetBatteryMassUnit(RateType t)
        {
            if (t <= RateType.C_BASE_OCCUPY)
            {
                return Unit.UnitIndex.mAh;
            }
            if (t <= RateType.A_BASE_OCCUPY)
            {
                return Unit.UnitIndex.A;
            }
            if (t <= RateType.KW_M)
            {
                return Unit.UnitIndex.Wh;
            }
            return Unit.UnitIndex.kWh;
        }
    }
}
