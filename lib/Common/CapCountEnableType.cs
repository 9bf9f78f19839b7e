using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 充电容量统计参数: 开始容量统计, 起点清0, 加上充电容量(未清0时在放电容量的基础上累计)
    /// </summary>
    public class CapCountEnableType
    {
        public bool StartCount { get; set; }
        public bool ClearAtStart { get; set; }
        public bool AddChgCap { get; set; }
    }
}
