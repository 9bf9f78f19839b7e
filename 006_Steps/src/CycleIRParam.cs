using Common;

namespace Steps
{
    /// <summary>
    /// 循环内阻测试的限制参数: 内阻、压差、主辅压差、差值电流(显示单位的文字, 单位设定见 SysUnit)与电流分段
    /// </summary>
    public class CycleIRParam
    {
        public SystemUnit SysUnit { get; set; }
        public string CycleIRValue { get; set; }
        public string DiffVolt { get; set; }
        public string MainAuxDiffVolt { get; set; }
        public string DiffCurr { get; set; }
        public CycleIRCurrSection CurrSection { get; set; }
    }
}
