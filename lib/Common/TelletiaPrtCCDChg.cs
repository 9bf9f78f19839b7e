namespace Common
{
    /// <summary>
    /// 恒流放电工步的保护参数: 数值为基本单位的文字, 空为不保护; 开关为 "1" 或空
    /// </summary>
    public class TelletiaPrtCCDChg
    {
        public string auxDiffVolt;
        public CycleIRCurrSection CurrSection;
        public string cycleIR;
        public TelletiaVoltSectionPrt dchgVoltDescend1;
        public TelletiaVoltSectionPrt dchgVoltDescend2;
        public TelletiaVoltSectionPrt dchgVoltDescend3;
        public string delayMainAux;
        public string delayStep;
        public string DiffCurr;
        public string EndCap;
        public string fristDelayEnable;
        public string mainAuxDiffVolt;
        public string P2Press;
        public string prtCurrAbs;
        public string prtCurrPercent;
        public string PrtCurrSafe;
        public string prtErrCountValue;
        public string prtErrRange;
        public string prtVoltL;
        public string prtVoltRise;
        public string StartCap;
        public string T4Temp;
        public string VoltDip;
        public string voltInspect;
        public string VoltJumpDiff;
        public string voltJumpValue;
        public ErrorCount VoltRiseErrCount;
        public TelletiaWaveSectionPrt voltWaveBias1;
        public TelletiaWaveSectionPrt voltWaveBias2;
        public TelletiaWaveSectionPrt voltWaveBias3;
    }
}
