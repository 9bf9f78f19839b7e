namespace Common
{
    /// <summary>
    /// 物理量与单位; 基本单位为 s, V, A, Ah, Wh, W, mΩ, ℃, Ah/kg, F, Pa, m
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// 物理量
        /// </summary>
        public enum type
        {
            noType,
            Time,
            StepTime,
            Volt,
            Curr,
            Cap,
            Eng,
            Pow,
            IR,
            Temp,
            Weight,
            F,
            Pa,
            Length,
            Flow,
            /// <summary>
            /// 以下为固定单位的量
            /// </summary>
            Second,
            Humidity,
            Vacuum,
            pressChangeKpa,
            Voc,
            DisplayTime,
            CapRate,
            MAXListNumber,
            Refint
        }

        /// <summary>
        /// 单位; 时间单位小于8的有单位文字, HMS起为时分秒格式; Cus1-3为三套预设单位
        /// </summary>
        public enum UnitIndex
        {
            None = 0,
            s,
            min,
            h,
            ms,
            Ratio = 7,
            HMS = 8,
            DHMS,
            uV = 20,
            mV,
            V,
            kV,
            uA = 30,
            mA,
            A,
            kA,
            uAh = 40,
            mAh,
            Ah,
            kAh,
            C_Ah,
            mWh = 50,
            Wh,
            kWh,
            uW = 60,
            mW,
            W,
            kW,
            mOhm = 70,
            Ohm,
            kOhm,
            DegC = 80,
            DegF,
            AhPerKg = 90,
            mAhPerg,
            Farad = 100,
            mF,
            RH = 105,
            ppm,
            LpM,
            Pa = 110,
            kPa,
            MPa,
            m = 120,
            mm,
            Cus1 = 200,
            Cus2,
            Cus3,
            Minute = min,
            VOLT = V,
            Default = Cus1,
            PackData = Cus2,
            UnitPower = Cus3
        }

        /// <summary>
        /// 物理量的基本单位(数据以此保存)
        /// </summary>
        public static UnitIndex BaseUnit(type t)
        {
            switch (t)
            {
                case type.Volt: return UnitIndex.V;
                case type.Curr: return UnitIndex.A;
                case type.Time:
                case type.StepTime:
                case type.Second: return UnitIndex.s;
                case type.Temp: return UnitIndex.DegC;
                case type.Cap: return UnitIndex.Ah;
                case type.Eng: return UnitIndex.Wh;
                case type.Pow: return UnitIndex.W;
                case type.IR: return UnitIndex.mOhm;
                case type.Flow: return UnitIndex.LpM;
                case type.Weight: return UnitIndex.AhPerKg;
                case type.F: return UnitIndex.Farad;
                case type.Pa:
                case type.Vacuum:
                case type.pressChangeKpa: return UnitIndex.kPa;
                case type.Length: return UnitIndex.m;
                case type.Humidity: return UnitIndex.RH;
                case type.Voc: return UnitIndex.ppm;
                default: return UnitIndex.None;
            }
        }

        /// <summary>
        /// 单位文字
        /// </summary>
        public static string GetUnit(UnitIndex index)
        {
            switch (index)
            {
                case UnitIndex.HMS: return "h:min:s";
                case UnitIndex.DHMS: return "d-h:min:s";
                case UnitIndex.C_Ah: return "C";
                case UnitIndex.AhPerKg: return "Ah/kg";
                case UnitIndex.mAhPerg: return "mAh/g";
                case UnitIndex.Farad: return "F";
                case UnitIndex.mOhm: return "mΩ";
                case UnitIndex.Ohm: return "Ω";
                case UnitIndex.kOhm: return "kΩ";
                case UnitIndex.DegC: return "℃";
                case UnitIndex.DegF: return "℉";
                case UnitIndex.RH: return "%RH";
                case UnitIndex.LpM: return "L/min";
                case UnitIndex.None: return string.Empty;
                default: return index.ToString();
            }
        }

        /// <summary>
        /// 一个该单位等于多少个同类的"1倍"单位(如 mA 为 0.001 A, kPa 为 1000 Pa)
        /// </summary>
        public static double GetScale(UnitIndex index)
        {
            switch (index)
            {
                case UnitIndex.min: return 60;
                case UnitIndex.h: return 3600;
                case UnitIndex.ms:
                case UnitIndex.mV:
                case UnitIndex.mA:
                case UnitIndex.mAh:
                case UnitIndex.mWh:
                case UnitIndex.mW:
                case UnitIndex.mOhm:
                case UnitIndex.mF:
                case UnitIndex.mm:
                    return 0.001;
                case UnitIndex.uV:
                case UnitIndex.uA:
                case UnitIndex.uAh:
                case UnitIndex.uW:
                    return 0.000001;
                case UnitIndex.kV:
                case UnitIndex.kA:
                case UnitIndex.kAh:
                case UnitIndex.kWh:
                case UnitIndex.kW:
                case UnitIndex.kOhm:
                case UnitIndex.kPa:
                    return 1000;
                case UnitIndex.MPa:
                    return 1000000;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// 电流量程: 量程值以mA保存, 返回A
        /// </summary>
        /// <summary>
        /// 单位所属的物理量: 按单位编号的十位分组
        /// </summary>
        public static type GetUnitType(UnitIndex index)
        {
            int i = (int)index;
            if (i > 0 && i < 20) return type.Time;
            if (i < 30) return type.Volt;
            if (i < 40) return type.Curr;
            if (i < 50) return type.Cap;
            if (i < 60) return type.Eng;
            if (i < 70) return type.Pow;
            if (i < 80) return type.IR;
            if (i < 90) return type.Temp;
            if (i < 100) return type.Weight;
            if (i < 105) return type.F;
            if (i < 110) return type.Humidity;
            if (i < 120) return type.Pa;
            if (i < 130) return type.Length;
            return type.noType;
        }

        public static float GetCurrRange(float range)
        {
            return range / 1000f;
        }
    }
}
