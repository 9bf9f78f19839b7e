/*
 * Six tab-temperature limits, three upper and three lower, all held as text; Clone returns
 * this.DeepCopy().
 */
namespace Common
{
    /// <summary>
    /// 极耳温度保护: 数值为基本单位的文字, 空为不保护
    /// </summary>
    public class TelletiaPrtLead
    {
        public string prtLeadTempH1;
        public string prtLeadTempH2;
        public string prtLeadTempH3;
        public string prtLeadTempL1;
        public string prtLeadTempL2;
        public string prtLeadTempL3;

        public TelletiaPrtLead Clone()
        {
            return this.DeepCopy();
        }
    }
}
