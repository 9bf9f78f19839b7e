/*
 * Static helpers that read range values from a CailBox. Current ranges come from CCRangeHigh,
 * keyed by range index, while voltage has a single VoltRange whatever index is passed. GetRangeVal
 * chooses between the two using CaliType.IsCurrent, and GetRangeVal2 converts the result to
 * display units.
 */
using System.Linq;

namespace Common.Cail.Calculate
{
    /// <summary>
    /// 箱子量程的计算
    /// </summary>
    public class BoxCalc
    {
        /// <summary>
        /// 校准类型码
        /// </summary>
        public class ChlStateAddr4Coe
        {
            /// <summary>
            /// These codes match the values of CaliType.eCaliType.
            /// </summary>
            public const byte VOLT = 0x11;
            public const byte CUR = 0x12;
            public const byte DIVOLT = 0x13;
            public const byte DICUR = 0x14;
        }

        /// <summary>
        /// 电流量程值, 索引不存在时取最大量程
        /// </summary>
        public static double GetBoxCurrRangeVal(CailBox box, int nRangeIndex)
        {
            double val;
            // An unknown index falls back to the largest range. For example, with ranges {0:10,
            // 1:100}, index 5 returns 100.
            if (box.CCRangeHigh.TryGetValue(nRangeIndex, out val))
                return val;
            return GetBoxMaxCurrRangeVal(box);
        }

        public static double GetBoxMaxCurrRangeVal(CailBox box)
        {
            // The count check avoids Max throwing on an empty sequence; a box with no current
            // ranges gives 0.
            return box.CCRangeHigh.Count > 0 ? box.CCRangeHigh.Values.Max() : 0;
        }

        /// <summary>
        /// 电压量程值: 箱子只有一个电压量程
        /// </summary>
        public static double GetBoxVoltRangeVal(CailBox box, int nRangeIndex)
        {
            return box.VoltRange;
        }

        /// <summary>
        /// 校准类型对应的量程值(基本单位)
        /// </summary>
        public static double GetRangeVal(CailBox box, int nRangeIndex, byte byCaliType)
        {
            if (CaliType.IsCurrent(byCaliType))
                return GetBoxCurrRangeVal(box, nRangeIndex);
            // Every code that is not a current code goes here, including AUXDV and unknown codes.
            return GetBoxVoltRangeVal(box, nRangeIndex);
        }

        /// <summary>
        /// 校准类型对应的量程值(显示单位)
        /// </summary>
        public static double GetRangeVal2(CailBox box, int nRangeIndex, byte byCaliType)
        {
            return CaliType.byCaliTypeDisplayValue(byCaliType, GetRangeVal(box, nRangeIndex, byCaliType));
        }

        public static bool DVSupport(CailBox box)
        {
            return box.SupportDV;
        }

        public static bool IsMultRangeTool(CailBox toolBox)
        {
            return toolBox.CCRangeHigh.Count > 1;
        }

        /// <summary>
        /// 能覆盖 dValue 的最小工装量程索引, 没有时返回 -1
        /// </summary>
        public static int GetUserRange(CailBox toolBox, byte byCaliType, double dValue)
        {
            // Ranges are tried from smallest to largest value. For example, with {0:100, 1:10} and
            // dValue 20, the value 10 is too small and key 0 is returned. A dValue above every
            // range returns -1.
            foreach (var item in toolBox.CCRangeHigh.OrderBy(r => r.Value))
            {
                if (item.Value >= dValue)
                    return item.Key;
            }
            return -1;
        }
    }
}
