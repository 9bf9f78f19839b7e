using System;

namespace Common
{
    /// <summary>
    /// 物理量与单位
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// 物理量
        /// </summary>
        public enum type
        {
            noType,
            Voltage,
            Current,
            Time,
            Temperature,
            Capacity,
            Energy,
            Power,
            Resistance,
            Flow,
        }

        /// <summary>
        /// 单位：前缀与基本单位
        /// </summary>
        public enum UnitIndex
        {
            None,
            uV, mV, V, kV,
            uA, mA, A, kA,
            ms, s, min, h,
            DegC,
            uAh, mAh, Ah, kAh,
            mWh, Wh, kWh,
            uW, mW, W, kW,
            mOhm, Ohm, kOhm,
            LpM,
        }

        /// <summary>
        /// 物理量的基本单位（数据以此保存）
        /// </summary>
        public static UnitIndex BaseUnit(type t)
        {
            switch (t)
            {
                case type.Voltage: return UnitIndex.V;
                case type.Current: return UnitIndex.A;
                case type.Time: return UnitIndex.s;
                case type.Temperature: return UnitIndex.DegC;
                case type.Capacity: return UnitIndex.Ah;
                case type.Energy: return UnitIndex.Wh;
                case type.Power: return UnitIndex.W;
                case type.Resistance: return UnitIndex.mOhm;
                case type.Flow: return UnitIndex.LpM;
                default: return UnitIndex.None;
            }
        }

        /// <summary>
        /// 单位对基本单位的倍数
        /// </summary>
        public static double Scale(UnitIndex u)
        {
            switch (u)
            {
                case UnitIndex.uV: case UnitIndex.uA: case UnitIndex.uAh: case UnitIndex.uW: return 1e-6;
                case UnitIndex.mV: case UnitIndex.mA: case UnitIndex.ms: case UnitIndex.mAh: case UnitIndex.mWh: case UnitIndex.mW: return 1e-3;
                case UnitIndex.kV: case UnitIndex.kA: case UnitIndex.kAh: case UnitIndex.kWh: case UnitIndex.kW: case UnitIndex.Ohm: return 1e3;
                case UnitIndex.kOhm: return 1e6;
                case UnitIndex.min: return 60;
                case UnitIndex.h: return 3600;
                default: return 1;
            }
        }

        /// <summary>
        /// 单位的显示文字
        /// </summary>
        public static string Text(UnitIndex u)
        {
            switch (u)
            {
                case UnitIndex.None: return "";
                case UnitIndex.DegC: return "℃";
                case UnitIndex.mOhm: return "mΩ";
                case UnitIndex.Ohm: return "Ω";
                case UnitIndex.kOhm: return "kΩ";
                case UnitIndex.LpM: return "L/min";
                default: return u.ToString();
            }
        }
    }
}
