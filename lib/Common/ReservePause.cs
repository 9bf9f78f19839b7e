/*
 * Keeps a channel's reserved pauses as a list of cycle/step pairs, which Decode fills from a
 * device response. Each pair also keeps the text the user entered, so a non-numeric entry is shown
 * as typed while its number is 0.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 通道的预约暂停: 到指定循环/工步时暂停
    /// </summary>
    public class ReservePause
    {
        /// <summary>
        /// 预约的循环号和工步号; 文字为"当前"等非数字时数值为 0
        /// </summary>
        public class ReservePauseStepOrCycle
        {
            private string _cycleIDStr;
            private string _stepIDStr;

            public uint CycleID { get; set; }

            public uint StepID { get; set; }

            public string CycleIDStr
            {
                // With no text set, the getter falls back to the number, so a decoded item with
                // CycleID 5 shows "5". Setting "当前" shows that text and stores 0.
                get { return _cycleIDStr ?? CycleID.ToString(); }
                set
                {
                    _cycleIDStr = value;
                    uint v;
                    // Setting the text updates the number, but setting CycleID directly keeps any
                    // earlier text, so the text can then differ from the number. StepIDStr behaves
                    // the same way.
                    CycleID = uint.TryParse(value, out v) ? v : 0;
                }
            }

            public string StepIDStr
            {
                get { return _stepIDStr ?? StepID.ToString(); }
                set
                {
                    _stepIDStr = value;
                    uint v;
                    StepID = uint.TryParse(value, out v) ? v : 0;
                }
            }
        }

        /// <summary>
        /// 预约暂停的操作: 预约, 取消预约
        /// </summary>
        public enum Action
        {
            ReserveStop,
            Cancel
        }

        public List<ReservePauseStepOrCycle> ListReserveStepOrCycle { get; set; } = new List<ReservePauseStepOrCycle>();

        /// <summary>
        /// 设备回应中的预约: 条数(ushort), 每条循环号、工步号(uint), 小端; index 移到其后
        /// </summary>
        public void Decode(List<byte> data, ref int index)
        {
            byte[] buf = data.ToArray();
            // The layout is a 2-byte count at index, then 8 bytes per item, read in machine byte
            // order. For example, count 2 at index 10 reads items at 12 and 20 and leaves index at
            // 28. Too few bytes makes BitConverter throw.
            int count = BitConverter.ToUInt16(buf, index);
            index += 2;
            // Replaces the list, so earlier entries are dropped even when count is 0.
            ListReserveStepOrCycle = new List<ReservePauseStepOrCycle>();
            for (int i = 0; i < count; i++)
            {
                ReservePauseStepOrCycle item = new ReservePauseStepOrCycle();
                item.CycleID = BitConverter.ToUInt32(buf, index);
                item.StepID = BitConverter.ToUInt32(buf, index + 4);
                index += 8;
                ListReserveStepOrCycle.Add(item);
            }
        }
    }
}
