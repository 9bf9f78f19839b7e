using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 恒压充电工步的保护参数: 数值为基本单位的文字, 空为不保护; 开关为 "1" 或空
    /// </summary>
    public class TelletiaPrtCVChg
    {
        public string auxDiffVolt;
        public string CurrJump;
        public string CurrJumpEndCap;
        public string CurrJumpStartCap;
        public ErrorCount CurrRiseErrCount;
        public CycleIRCurrSection CurrSection;
        public TelletiaWaveSectionPrt currWaveBias1;
        public TelletiaWaveSectionPrt currWaveBias2;
        public TelletiaWaveSectionPrt currWaveBias3;
        public string cycleIR;
        public string delayMainAux;
        public string delayStep;
        public string DiffCurr;
        public string fristDelayEnable;
        public List<TelletiaCurrSectionPrt> ListCurrRiseSpeed = new List<TelletiaCurrSectionPrt>();
        public string mainAuxDiffVolt;
        public string P2Press;
        public string prtCurrRise;
        public string prtCurrRisePer;
        public string PrtCurrSafe;
        public string prtVoltAbs;
        public string prtVoltPercent;
        public string T4Temp;
    }
}
