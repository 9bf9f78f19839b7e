/*
 * Holds constant-current constant-voltage charge protection settings on top of the inherited
 * constant-current ones, with string thresholds, an error counter, three waveform-section settings
 * and a typed Clone.
 */
namespace Common
{
    /// <summary>
    /// 恒流恒压充电工步的保护参数: 恒流段同恒流充电, 另有恒压段的电流保护
    /// </summary>
    public class TelletiaPrtCCCVChg : TelletiaPrtCCChg
    {
        public string CurrJump;
        public string CurrJumpEndCap;
        public string CurrJumpStartCap;
        public ErrorCount CurrRiseErrCount;
        public TelletiaWaveSectionPrt currWaveBias1;
        public TelletiaWaveSectionPrt currWaveBias2;
        public TelletiaWaveSectionPrt currWaveBias3;
        public string prtCurrRise;
        public string prtVoltAbs;
        public string prtVoltPercent;

        /// <summary>
        /// Declares the derived return type, so callers get a TelletiaPrtCCCVChg without casting.
        /// </summary>
        public TelletiaPrtCCCVChg Clone()
        {
            return this.DeepCopy();
        }
    }
}
