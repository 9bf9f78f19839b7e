/*
 * Shared step protections, mostly text, with CycleIRCurrSection as the only object field;
 * TelletiaPrtCCStepBase and TelletiaPrtCVChg derive from it and add step-specific limits.
 */
namespace Common
{
    /// <summary>
    /// 充放电工步共有的保护参数: 数值为基本单位的文字, 空为不保护; 开关为 "1" 或空
    /// </summary>
    public class TelletiaPrtStepBase
    {
        public string auxDiffVolt;
        public CycleIRCurrSection CurrSection;
        public string cycleIR;
        public string delayMainAux;
        public string delayStep;
        public string DiffCurr;
        public string fristDelayEnable;
        public string mainAuxDiffVolt;
        public string P2Press;
        public string PrtCurrSafe;
        public string T4Temp;
    }
}
