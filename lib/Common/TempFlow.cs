namespace Common
{
    /// <summary>
    /// 温控流量：辅助温度通道(设备、单元、通道、辅助号)在上下限之外时的流量
    /// </summary>
    public class TempFlow
    {
        public ushort DevID;
        public byte UnitID;
        public int ChlID;
        public int AuxID;
        public string TempH = string.Empty;
        public string TempL = string.Empty;
        public string Value = string.Empty;

        public string Text()
        {
            return string.Format("{0}-{1}-{2}-{3} [{4},{5}] {6}", DevID, UnitID, ChlID, AuxID, TempL, TempH, Value);
        }

        public override string ToString()
        {
            return Text();
        }
    }
}
