/*
 * Settings of a simulation step: where its data comes from, how to read a linked file, how to read
 * its times, and the data itself. SimFile.LoadSimFile fills ListSimData from these settings.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 模拟工步参数
    /// </summary>
    public class SimStepParam
    {
        /// <summary>
        /// 模拟数据: 电流或功率 (与界面列表的顺序一致); 其余为文件识别结果
        /// </summary>
        public enum type
        {
            SimData = 0,
            SimPw = 1,
            SimulationCurt,
            None,
            invalid,
        }

        /// <summary>
        /// 数据来源: 导入工步 / 加载时链接文件
        /// </summary>
        public enum ResourceType
        {
            SELF = 0,
            File = 1,
        }

        /// <summary>
        /// 时间列: 累加模式(每行为绝对时间) / 分段模式(每行为与上一行的间隔)
        /// </summary>
        public enum TimeType
        {
            AddUp = 0,
            Time = 1,
        }

        public string SimData { get; set; } = string.Empty;
        public string SimModeStr { get; set; } = string.Empty;
        public double SimMult { get; set; } = 1;

        public type SimMode { get; set; } = type.SimData;
        public ResourceType ResourceTypee { get; set; } = ResourceType.SELF;
        public TimeType TimeTypee { get; set; } = TimeType.AddUp;
        public string SimPath { get; set; } = string.Empty;
        public string OldSimPath { get; set; } = string.Empty;
        public int SimSheet { get; set; } = 1;
        /// <summary>
        /// StartRow and EndRow are 1-based and inclusive; the readers clamp the end to the rows
        /// present in the file.
        /// </summary>
        public int StartRow { get; set; } = 1;
        public int EndRow { get; set; } = 1;
        /// <summary>
        /// TimeCol and ValueCol are 0-based, so the defaults are columns A and B.
        /// </summary>
        public int TimeCol { get; set; } = 0;
        public int ValueCol { get; set; } = 1;
        public Unit.UnitIndex TimeUnit { get; set; } = Unit.UnitIndex.s;
        public Unit.UnitIndex ValueUnit { get; set; } = Unit.UnitIndex.mA;

        /// <summary>
        /// 模拟数据(时间为累加后的绝对时间)
        /// </summary>
        public List<SimDataItem> ListSimData { get; set; } = new List<SimDataItem>();

        public SimStepParam Clone()
        {
            SimStepParam p = (SimStepParam)MemberwiseClone();
            // MemberwiseClone would share the list, so the clone gets new items with the same
            // values; editing its data does not reach the original.
            p.ListSimData = ListSimData.ConvertAll(d => new SimDataItem { TimeData = d.TimeData, ValueData = d.ValueData });
            return p;
        }
    }
}
