/*
 * Holds one step's protection and record parameters for StepItem.Prt. Scalar settings are strings
 * that start empty, and composite settings are object references that start null. Clone gives a
 * shallow duplicate.
 */
using System;

namespace Common
{
    /// <summary>
    /// 工步的保护与记录参数。数值以基本单位的文字保存，空为不设
    /// </summary>
    public class StepPrtItem
    {
        public string recordTime = "";
        public string recordVolt = "";
        public string recordCurr = "";
        public string auxRecordTime = "";
        public string auxRecordVolt = "";
        public string auxRecordTemp = "";
        public string prtVoltL = "";
        public string prtVoltLContinueDelayTime = "";
        public string prtVoltH = "";
        public string prtEndVoltL = "";
        public string prtEndVoltH = "";
        public string prtCVDeltaIDelay = "";
        public string prtCurrL = "";
        public string prtCurrH = "";
        public string prtCapH = "";
        public string prtCapL = "";
        public string delayTime = "";
        public string auxPrtVoltL = "";
        public string auxPrtVoltH = "";
        public string auxPrtTempL = "";
        public string auxPrtTempH = "";
        public string auxPrtDiffVolt = "";
        public string delayStep = "";
        public string delayContinue = "";
        public string delayMainAux = "";
        public string auxTempContinueH = "";
        public string auxTempContinueL = "";
        public string prtBfgsTime = "";
        public string prtBfgsVolt = "";
        public string SwitchAuxElectrode = "";
        public string TempBoxTempH = "";
        public string TempBoxTempL = "";
        public string TempBoxPressH = "";
        public string TempBoxPressL = "";
        public string voltJumpValue = "";
        public string voltInspect = "";
        public string voltInspectCnd = "";
        public string DeltaVUpper = "";
        public string DeltaVLower = "";
        public string DeltaIUpper = "";
        public string DeltaILower = "";
        public string VoltJumpDiff = "";
        public string CycleIRDiffVolt = "";
        /// <summary>
        /// 电压接线保护(基本单位)
        /// </summary>
        public string VoltWiringPrt = "";
        public string CycleIRMainAuxDiffVolt = "";
        public string CycleIR = "";
        public string CycleIrDiffCurr = "";
        public string DTemp = "";
        public string DTime = "";
        public string PresetReserveTimePause = "";
        public string platVolt1 = "";
        public string platVolt2 = "";
        public string platVolt3 = "";
        public string StepStartVoltDelay = "";
        public string StepStartCurrDelay = "";
        public string StepStartCurrLowerDelay = "";
        public string ChgDchgTimePrt = "";
        public string ChgDchgStartVoltRate = "";
        public string ChgDchgStartVoltRateVolt = "";
        public string CycleCCapChange = "";
        public string CycleDCapChange = "";
        public string CycleEndCCap = "";
        public string prtPowerH = "";
        public string prtPowerL = "";
        public string CurrRange = "";
        public string Remark = "";
        /// <summary>
        /// 复合参数
        /// </summary>
        public TempFlow TempFloww;
        public RateParam PressRate;
        public VoltIntervalDiffParam VoltIntervalDiff;
        public CycleIRCurrSection CycleIrCurrSectionn;
        public CycleCapEnableType CycleCapEnable;
        public CapCountEnableType CapCountEnable;

        public StepPrtItem Clone()
        {
            // MemberwiseClone copies each field's value. Assigning a new string on the copy leaves
            // the original unchanged. Changing a member of TempFloww or another composite object
            // through the copy also changes it in the original, because both hold the same object;
            // assign a new object instead.
            return (StepPrtItem)MemberwiseClone();
        }
    }
}
