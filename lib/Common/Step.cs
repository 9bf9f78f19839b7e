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
        /// 倍率的基准: 按标称容量(C)、电流(A)、能量(kW、W)各一段, *_OCCUPY 为段尾;
        /// 容量段中 kC、kCmA、kCuA 为按比容量的倍率(电池质量单位 g、mg、ug; C 为 kg), 到 CurrSpecificCap 为止;
        /// mAh、mWh_kg、MulCap 为按容量与能量的倍数. 调用者以大小比较判断所在的段
        /// </summary>
        public enum RateType
        {
            C,
            kC,
            kCmA,
            kCuA,
            CurrSpecificCap,
            mAh,
            mWh_kg,
            MulCap,
            C_BASE_OCCUPY,
            A,
            A_BASE_OCCUPY,
            KW_M,
            W_M,
            EIS,
        }

        public RateType RateTypee = RateType.C;
        /// <summary>
        /// 比容量(以基本单位保存)与容量倍数
        /// </summary>
        public string SpecificCap = "";
        public string MultCap = "";

        /// <summary>
        /// 是否倍率模式(电流按容量给定)
        /// </summary>
        public static bool IsRateModee(RateType t)
        {
            return t <= RateType.C_BASE_OCCUPY;
        }

        /// <summary>
        /// 是否按比容量的倍率
        /// </summary>
        public static bool IsSpecificCap(RateType t)
        {
            return t >= RateType.kC && t <= RateType.CurrSpecificCap;
        }

        /// <summary>
        /// 由电池质量单位、倍率模式与是否按比容量得到倍率类型
        /// </summary>
        public static RateType GetRateType(Unit.UnitIndex massUnit, bool bRateMode, bool bSpecificCap)
        {
            if (!bRateMode)
            {
                return RateType.A;
            }
            if (!bSpecificCap)
            {
                return RateType.C;
            }
            switch (massUnit)
            {
                case Unit.UnitIndex.g: return RateType.kC;
                case Unit.UnitIndex.mg: return RateType.kCmA;
                case Unit.UnitIndex.ug: return RateType.kCuA;
                default: return RateType.C;
            }
        }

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
