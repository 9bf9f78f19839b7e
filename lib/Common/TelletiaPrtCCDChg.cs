/*
 * Extends the constant-current step base with discharge-only protections: tiered voltage-descent
 * sections, plus low-voltage and voltage-rise limits held as text.
 */
namespace Common
{
    /// <summary>
    /// 恒流放电工步的保护参数
    /// </summary>
    public class TelletiaPrtCCDChg : TelletiaPrtCCStepBase
    {
        public TelletiaVoltSectionPrt dchgVoltDescend1;
        public TelletiaVoltSectionPrt dchgVoltDescend2;
        public TelletiaVoltSectionPrt dchgVoltDescend3;
        public string prtVoltL;
        public string prtVoltRise;
        public ErrorCount VoltRiseErrCount;

        public TelletiaPrtCCDChg Clone()
        {
            return this.DeepCopy();
        }
    }
}
