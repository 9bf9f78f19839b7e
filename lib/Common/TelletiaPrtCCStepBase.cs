/*
 * Adds the constant-current protection limits to the shared step fields of TelletiaPrtStepBase;
 * all are text except the three voltage wave sections, which are TelletiaWaveSectionPrt objects.
 */
namespace Common
{
    /// <summary>
    /// 恒流充电和恒流放电共有的保护参数
    /// </summary>
    public class TelletiaPrtCCStepBase : TelletiaPrtStepBase
    {
        public string EndCap;
        public string prtCurrAbs;
        public string prtCurrPercent;
        public string prtErrCountValue;
        public string prtErrRange;
        public string StartCap;
        public string VoltDip;
        public string voltInspect;
        public string VoltJumpDiff;
        public string voltJumpValue;
        public TelletiaWaveSectionPrt voltWaveBias1;
        public TelletiaWaveSectionPrt voltWaveBias2;
        public TelletiaWaveSectionPrt voltWaveBias3;
    }
}
