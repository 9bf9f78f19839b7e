using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 工步文件：文件信息与工步表
    /// </summary>
    public class Step
    {
        /// <summary>
        /// 电流的给法：直接电流(mA)，或按容量的倍率。C..kCuA 为按比容量（质量单位 kg、g、mg、ug）的倍率，
        /// 调用者以大小比较判断
        /// </summary>
        public enum RateType
        {
            mA,
            Bat,
            MulCap,
            C,
            kC,
            kCmA,
            kCuA,
            CurrSpecificCap,
            mAh,
            mWh_kg,
            W_M,
            KW_M,
            A_BASE_OCCUPY,
            C_BASE_OCCUPY,
            EIS,
        }

        public RateType RateTypee = RateType.mA;
        /// <summary>
        /// 比容量(mAh/g 等, 以基本单位保存)与容量倍数
        /// </summary>
        public string SpecificCap = "";
        public string MultCap = "";

        /// <summary>
        /// 是否倍率模式(电流按容量倍率给定)
        /// </summary>
        public static bool IsRateModee(RateType t)
        {
            return t != RateType.mA;
        }

        /// <summary>
        /// 是否按比容量的倍率
        /// </summary>
        public static bool IsSpecificCap(RateType t)
        {
            return t >= RateType.C && t <= RateType.kCuA;
        }

        /// <summary>
        /// 由质量单位、倍率模式与是否按标称比容量得到倍率类型
        /// </summary>
        public static RateType GetRateType(Unit.UnitIndex massUnit, bool bRateMode, bool bSpecificCap)
        {
            if (!bRateMode)
            {
                return RateType.mA;
            }
            if (!bSpecificCap)
            {
                return RateType.Bat;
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
        /// 倍率类型对应的电池质量单位
        /// </summary>
        public static Unit.UnitIndex GetBatteryMassUnit(RateType t)
        {
            switch (t)
            {
                case RateType.kC: return Unit.UnitIndex.g;
                case RateType.kCmA: return Unit.UnitIndex.mg;
                case RateType.kCuA: return Unit.UnitIndex.ug;
                default: return Unit.UnitIndex.kg;
            }
        }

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
    }
}
