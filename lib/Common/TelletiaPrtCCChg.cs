/*
 * Holds the protection settings for a constant-current charge step as public fields, adding
 * voltage-rise, voltage-drop and set-voltage limits to those inherited from TelletiaPrtCCStepBase.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 恒流充电工步的保护参数
    /// </summary>
    public class TelletiaPrtCCChg : TelletiaPrtCCStepBase
    {
        public string chg_time;
        public TelletiaVoltSectionPrt chgVoltRiseSpeed1;
        public TelletiaVoltSectionPrt chgVoltRiseSpeed2;
        public TelletiaVoltSectionPrt chgVoltRiseSpeed3;
        /// <summary>
        /// Both lists start empty rather than null on a new instance, so callers can add sections
        /// without checking first.
        /// </summary>
        public List<TelletiaWaveSectionPrt> ListAdjacentVoltDrop = new List<TelletiaWaveSectionPrt>();
        public List<SectionPrt> ListVoltRiseSpeed = new List<SectionPrt>();
        public string MoreThanSetVoltH;
        public string MoreThanSetVoltTime;
        public byte OpenNeedleBedWhenVoltChange;
        public string prtTelletiaVoltH;
        public string prtTelletiaVoltL;
        public string prtVoltDrop;
        public string SetVoltTime;
        public string SetVoltVoltL;
        public string VoltChange;
        public ErrorCount VoltDropErrCount;

        /// <summary>
        /// Returns the DeepCopy result as this class's type, so callers get a TelletiaPrtCCChg
        /// without casting.
        /// </summary>
        public TelletiaPrtCCChg Clone()
        {
            return this.DeepCopy();
        }
    }
}
