namespace Common
{
    /// <summary>
    /// 电压区间压差：电压在上下限之间时主辅通道压差不超过 DiffVolt
    /// </summary>
    public class VoltIntervalDiffParam
    {
        public string VoltL = string.Empty;
        public string VoltH = string.Empty;
        public string DiffVolt = string.Empty;

        public string Text()
        {
            return string.Format("[{0},{1}] {2}", VoltL, VoltH, DiffVolt);
        }

        public override string ToString()
        {
            return Text();
        }
    }
}
