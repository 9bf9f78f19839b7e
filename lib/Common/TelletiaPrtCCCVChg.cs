using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 恒流恒压充电工步的保护参数: 数值为基本单位的文字, 空为不保护; 开关为 "1" 或空
    /// </summary>
    public class TelletiaPrtCCCVChg
    {
        public string auxDiffVolt;
        public string chg_time;
        public TelletiaVoltSectionPrt chgVoltRiseSpeed1;
        public TelletiaVoltSectionPrt chgVoltRiseSpeed2;
        public TelletiaVoltSectionPrt chgVoltRiseSpeed3;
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
        public string EndCap;
        public string fristDelayEnable;
        public List<SectionPrt> ListVoltRiseSpeed = new List<SectionPrt>();
        public string mainAuxDiffVolt;
        public string MoreThanSetVoltH;
        public string MoreThanSetVoltTime;
        public byte OpenNeedleBedWhenVoltChange;
        public string P2Press;
        public string prtCurrAbs;
        public string prtCurrPercent;
        public string prtCurrRise;
        public string PrtCurrSafe;
        public string prtTelletiaVoltH;
        public string prtTelletiaVoltL;
        public string prtVoltAbs;
        public string prtVoltDrop;
        public string prtVoltPercent;
        public string SetVoltTime;
        public string SetVoltVoltL;
        public string StartCap;
        public string T4Temp;
        public string VoltChange;
        public string VoltDip;
        public ErrorCount VoltDropErrCount;
        public TelletiaWaveSectionPrt voltWaveBias1;
        public TelletiaWaveSectionPrt voltWaveBias2;
        public TelletiaWaveSectionPrt voltWaveBias3;
    }
}
