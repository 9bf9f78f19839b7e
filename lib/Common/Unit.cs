namespace Common
{
    /// <summary>
    /// 单位: 物理量和可选的单位; 基本单位为 s, V, A, Ah, Wh, W, Ω, ℃, Ah/kg, F, Pa, m
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// 物理量
        /// </summary>
        public enum type
        {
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
            /// <summary>
            /// 以下为固定单位的量
            /// </summary>
            Second,
            Humidity,
            Vacuum,
            pressChangeKpa,
            Flow,
            Voc,
            None
        }

        /// <summary>
        /// 单位; 时间单位小于8的有单位文字, HMS起为时分秒格式; Cus1-3为三套预设单位
        /// </summary>
        public enum UnitIndex
        {
            Second = 0,
            Minute,
            Hour,
            ms,
            HMS = 8,
            DHMS,
            V = 20,
            mV,
            uV,
            A = 30,
            mA,
            uA,
            Ah = 40,
            mAh,
            uAh,
            C_Ah,
            Wh = 50,
            mWh,
            kWh,
            W = 60,
            mW,
            kW,
            Ohm = 70,
            mOhm,
            DegC = 80,
            DegF,
            AhPerKg = 90,
            mAhPerg,
            Farad = 100,
            mF,
            RH = 105,
            ppm,
            LPerMin,
            Pa = 110,
            kPa,
            MPa,
            m = 120,
            mm,
            Cus1 = 200,
            Cus2,
            Cus3,
            UnitNone = 255
        }

        /// <summary>
        /// 单位文字
        /// </summary>
        public static string GetUnit(UnitIndex index)
        {
            switch (index)
            {
                case UnitIndex.Second: return "s";
                case UnitIndex.Minute: return "min";
                case UnitIndex.Hour: return "h";
                case UnitIndex.ms: return "ms";
                case UnitIndex.HMS: return "h:min:s";
                case UnitIndex.DHMS: return "d-h:min:s";
                case UnitIndex.AhPerKg: return "Ah/kg";
                case UnitIndex.mAhPerg: return "mAh/g";
                case UnitIndex.Farad: return "F";
                case UnitIndex.Ohm: return "Ω";
                case UnitIndex.mOhm: return "mΩ";
                case UnitIndex.DegC: return "℃";
                case UnitIndex.DegF: return "℉";
                case UnitIndex.C_Ah: return "C";
                case UnitIndex.RH: return "%RH";
                case UnitIndex.LPerMin: return "L/min";
                case UnitIndex.UnitNone: return string.Empty;
                default: return index.ToString();
            }
        }

        /// <summary>
        /// 一个该单位等于多少基本单位
        /// </summary>
        public static double GetScale(UnitIndex index)
        {
            switch (index)
            {
                case UnitIndex.Minute: return 60;
                case UnitIndex.Hour: return 3600;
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
                    return 0.000001;
                case UnitIndex.kWh:
                case UnitIndex.kW:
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
        public static float GetCurrRange(int range)
        {
            return range / 1000f;
        }
    }
}
