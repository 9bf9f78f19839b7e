using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 循环充电电容测试限制参数: 充电电容的规准值(基本单位 F 的文字)与误差(%), 电容比的规准值(%)与误差(%)
    /// </summary>
    public class CycleCapEnableType
    {
        public string Cap { get; set; }
        public string CapDiff { get; set; }
        public string CapRatio { get; set; }
        public string CapRatioDiff { get; set; }
    }
}
