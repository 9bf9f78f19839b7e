/*
 * Holds one set of whole-test protection and recording settings as public fields, nearly all of
 * them text, plus a Clone that hands the work to DeepCopy. Nothing in this class parses, checks or
 * relates the values, so each reader of a field must interpret its text itself.
 */
namespace Common
{
    /// <summary>
    /// 全局保护参数: 数值为基本单位的文字, 空为不保护; 开关为 "1" 或空
    /// </summary>
    public class TelletiaPrtWhole
    {
        /// <summary>
        /// Many fields come in ...H and ...L pairs for the same quantity; nothing here enforces any
        /// order between the two values.
        /// </summary>
        public string auxPrtTempH;
        public string auxPrtTempL;
        public string auxPrtVoltH;
        public string auxPrtVoltL;
        public string auxTempRise;
        public string beginHoldAfterATime;
        public string capMult;
        public string capMultH;
        public string capMultL;
        public string capMultUnitmAs;
        public string capMultUnitmAsH;
        public string capMultUnitmAsL;
        public string cutoffVoltBeginStep;
        public string delayPressure;
        public string delayStep;
        public string delayTime;
        public string FreeCurrH;
        public string FreeCurrL;
        public string poVoltH;
        public string poVoltL;
        public string pressureContimueTime;
        public string pressureLeakageRate;
        public string pressureLeakageRateTime;
        public string prtCurrH;
        public string prtCurrL;
        public string prtDeviationCurrH;
        public string PrtDeviationCurrL;
        public string prtDeviationVoltH;
        public string PrtDeviationVoltL;
        public string prtPressureH;
        public string prtPressureL;
        public string prtVoltH;
        public string prtVoltL;
        public string prtVoltLowerBeginStep;
        public string prtVoltUpperBeginStep;
        public string RecordIntervalWhenFinish;
        public string RecordIntervalWhenPause;
        public string RecordIntervalWhenPrt;
        public string RecordIntervalWhenStop;
        public string recordWhenFinish;
        public string recordWhenPause;
        public string recordWhenPrt;
        public string recordWhenStop;
        public string releaseValue;
        public string ScramVoltH;
        public string ScramVoltL;
        public string TailBatteryCount;
        public string TailBatteryCountRetest;
        public string TailBatteryTimeOut;
        public string TailBatteryTimeOutRetest;
        public string TempEarlyWarning;
        public string TempH;
        public string TempL;
        public string TempWarning;
        /// <summary>
        /// This is the one bool field, so it defaults to false. Each text field left unset is null,
        /// not an empty string, so readers must handle both null and empty.
        /// </summary>
        public bool UsingTempRange;
        public string vacuumTime;
        public string vacuumValue;
        public string voltInspect;
        public string WholeStopAndPrt;

        /// <summary>
        /// Delegates to the DeepCopy extension, and the result comes back typed as
        /// TelletiaPrtWhole.
        /// </summary>
        public TelletiaPrtWhole Clone()
        {
            return this.DeepCopy();
        }
    }
}
