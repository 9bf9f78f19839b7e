/*
 * Holds a 9-series pulse step as text fields plus a segment list, and converts between cycle count
 * and total time. CycleTime sums the segment widths in ms. GetTime multiplies that sum by
 * CycleCount and formats it through SystemUnit. SetTime goes the other way, dividing a parsed time
 * by the cycle length. Clone copies every segment, so the copy can be edited separately.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 9系列脉冲工步: 各段按 PulseMode 给定, 整组循环 CycleCount 次, 每 CylePerRcrd 次循环记录一次
    /// </summary>
    public class PulseStepValue9
    {
        public BTS9.BTS.PulseModes PulseMode = BTS9.BTS.PulseModes.Current;
        public string CycleCount = "1";
        public string CylePerRcrd = "";
        public List<PulseSegment9> ListPulseItem = new List<PulseSegment9>();

        public static List<BTS9.BTS.PulseModes> GetAllPulseModes()
        {
            return Enum.GetValues(typeof(BTS9.BTS.PulseModes)).Cast<BTS9.BTS.PulseModes>().ToList();
        }

        /// <summary>
        /// 一次循环的时长(ms): 各段脉宽之和, 脉宽不是数字的段不计
        /// </summary>
        private double CycleTime()
        {
            double ms = 0;
            foreach (PulseSegment9 item in ListPulseItem)
            {
                double w;
                // Widths are parsed with the invariant culture, so "0.5" is read with a dot
                // whatever the system locale. A non-numeric width adds nothing.
                if (double.TryParse(item.Width, NumberStyles.Float, CultureInfo.InvariantCulture, out w))
                {
                    ms += w;
                }
            }
            return ms;
        }

        /// <summary>
        /// 总时长(时:分:秒.毫秒) = 一次循环的时长 × 循环次数
        /// </summary>
        public string GetTime()
        {
            uint count;
            // If CycleCount is not a valid uint, count stays 0 and the displayed total time is 0.
            uint.TryParse(CycleCount, out count);
            return SystemUnit.SetTimeDispaly(CycleTime() * count, true, true);
        }

        /// <summary>
        /// 由总时长得到循环次数(不足一次循环的余下时长舍去, 至少 1 次); 没有脉宽或时长不是时间时不变
        /// </summary>
        public void SetTime(string time)
        {
            double cycle = CycleTime();
            // Without a positive cycle length the division below has no meaning, so CycleCount is
            // left unchanged.
            if (cycle <= 0)
            {
                return;
            }
            long ms;
            try
            {
                ms = SystemUnit.GetTimeFromDispaly(time, Unit.UnitIndex.ms);
            }
            catch (FormatException)
            {
                // Only FormatException is caught here. A time text of the wrong format leaves
                // CycleCount unchanged, and any other exception propagates.
                return;
            }
            // The cast truncates. For example, a 300 ms cycle and a 1000 ms time give 3 cycles,
            // and any time shorter than one cycle still gives 1.
            CycleCount = Math.Max(1, (long)(ms / cycle)).ToString();
        }

        public PulseStepValue9 Clone()
        {
            PulseStepValue9 copy = (PulseStepValue9)MemberwiseClone();
            // Each segment and its ModeValue are recreated field by field, so the copy shares no
            // segment objects with the original.
            copy.ListPulseItem = ListPulseItem.Select(item => new PulseSegment9
            {
                Mode = new PulseSegment9.ModeValue { Text = item.Mode.Text, UNumber = item.Mode.UNumber },
                Width = item.Width,
                MeasureVoltH = item.MeasureVoltH,
                MeasureVoltL = item.MeasureVoltL,
                CurrH = item.CurrH,
                CurrL = item.CurrL,
                CutoffVolt = item.CutoffVolt,
            }).ToList();
            return copy;
        }
    }
}
