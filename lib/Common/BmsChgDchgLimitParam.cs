/*
 * Names the BMS signals that give the charge and discharge current limits; ToString joins them as
 * "charge,discharge", and two empty names print just ",".
 */
namespace Common
{
    /// <summary>
    /// 充放电电流取自 BMS 信号：充电、放电限流的信号名
    /// </summary>
    public class BmsChgDchgLimitParam
    {
        public string ChgCurrSignal = string.Empty;
        public string DchgCurrSignal = string.Empty;

        public BmsChgDchgLimitParam Clone()
        {
            return this.DeepCopy();
        }

        public override string ToString()
        {
            return string.Format("{0},{1}", ChgCurrSignal, DchgCurrSignal);
        }
    }
}
