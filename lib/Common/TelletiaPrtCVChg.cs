/*
 * Adds constant-voltage charge limits to TelletiaPrtStepBase, including current wave sections and
 * a list of current-rise sections; Clone returns this.DeepCopy().
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 恒压充电工步的保护参数
    /// </summary>
    public class TelletiaPrtCVChg : TelletiaPrtStepBase
    {
        public string CurrJump;
        public string CurrJumpEndCap;
        public string CurrJumpStartCap;
        public ErrorCount CurrRiseErrCount;
        public TelletiaWaveSectionPrt currWaveBias1;
        public TelletiaWaveSectionPrt currWaveBias2;
        public TelletiaWaveSectionPrt currWaveBias3;
        /// <summary>
        /// Created with the object, so a new instance has an empty list rather than null.
        /// </summary>
        public List<TelletiaCurrSectionPrt> ListCurrRiseSpeed = new List<TelletiaCurrSectionPrt>();
        public string prtCurrRise;
        public string prtCurrRisePer;
        public string prtVoltAbs;
        public string prtVoltPercent;

        public TelletiaPrtCVChg Clone()
        {
            return this.DeepCopy();
        }
    }
}
