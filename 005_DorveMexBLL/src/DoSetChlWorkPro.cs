/*
 * Turns a physical set value (current or voltage) into a DA digital count, using the box's
 * calibration and the range value for the given range index, and sends the matching
 * constant-current or constant-voltage, charge or discharge instruction to one channel through the
 * shared CaliFunction. DoSetChl is the only public entry; the four private helpers each do one
 * conversion, log the digital value and send one instruction. Work types it does not handle send
 * nothing and report success.
 */
using System;

using Common;
using Common.Cail;
using Common.Cail.Calculate;
using Common.Cail.CaliWorkType;

using DA_ADType = Common.Cail.CailEnum.DA_ADType;

namespace DorveMex.BLL
{
    public class DoSetChlWorkPro
    {
        private CaliFunction _caliFunction;

        public DoSetChlWorkPro(CaliFunction caliFunction)
        {
            _caliFunction = caliFunction;
        }

        /// <summary>
        /// Returns the instruction result for the four handled work types and true for any other
        /// type. An exception from a conversion or a send is logged and turned into false, so
        /// callers only ever see a bool.
        /// </summary>
        public bool DoSetChl(WorkProcessType type, CailBox box, int chlID, int nRangeIndex, double fValue)
        {
            try
            {
                switch (type)
                {
                    case WorkProcessType.Charge_constant_current: return DoSetConstCurrentChargeMr(box, chlID, nRangeIndex, fValue);
                    case WorkProcessType.Discharge_Constant_Current: return DoSetConstCurrentDisChargeMr(box, chlID, nRangeIndex, fValue);
                    case WorkProcessType.Charge_constant_voltage: return DoSetConstVoltageChargeMr(box, chlID, nRangeIndex, fValue);
                    case WorkProcessType.Discharge_constant_voltage: return DoSetConstVoltageDishargeMr(box, chlID, nRangeIndex, fValue);
                    default:
                        return true;
                }
            }
            catch (Exception err)
            {
                // An exception is logged and then reported as failure.
                LogNC.LogErr("DoSetChlWorkProcessMr Exception:" + err.ToString());
            }


            return false;
        }

        private bool DoSetConstCurrentChargeMr(CailBox box, int chlID, int nRangeIndex, double fValue)
        {
            // The current range value for nRangeIndex scales fValue into a DA count. The same
            // nRangeIndex, cast to byte, is then sent as the instruction's range.
            int lValue = BoxKBCalc.CurrentFloatToLong(box, fValue, BoxCalc.GetBoxCurrRangeVal(box, nRangeIndex), DA_ADType.DA);
            LogNC.LogHit(string.Format("CC" + Common.Resource.Resource.SetValue + Common.Resource.Resource.digitalValue + ":{0}", lValue));
            return _caliFunction.SetCCInstruction(box, chlID, (byte)nRangeIndex, (uint)lValue);
        }

        private bool DoSetConstCurrentDisChargeMr(CailBox box, int chlID, int nRangeIndex, double fValue)
        {
            int lValue = BoxKBCalc.CurrentFloatToLong(box, fValue, BoxCalc.GetBoxCurrRangeVal(box, nRangeIndex), DA_ADType.DA);
            LogNC.LogHit(string.Format("DC" + Common.Resource.Resource.SetValue + Common.Resource.Resource.digitalValue + ":{0}", lValue));
            return _caliFunction.SetDCInstruction(box, chlID, (byte)nRangeIndex, (uint)lValue);
        }

        /// <summary>
        /// The voltage range value for nRangeIndex is used only for the conversion. The range byte
        /// sent is box.CurrRangeNum - 1, whatever nRangeIndex was. For example, with CurrRangeNum
        /// 4, range 3 is sent.
        /// </summary>
        private bool DoSetConstVoltageChargeMr(CailBox box, int chlID, int nRangeIndex, double fValue)
        {
            int lValue = BoxKBCalc.VoltageFloatToLong(box, fValue, BoxCalc.GetBoxVoltRangeVal(box, nRangeIndex), DA_ADType.DA);
            int nMaxVoltRangeNum = box.CurrRangeNum - 1;
            LogNC.LogHit(string.Format("CV" + Common.Resource.Resource.SetValue + Common.Resource.Resource.digitalValue + ":{0}", lValue));
            return _caliFunction.SetCVInstruction(box, chlID, (byte)nMaxVoltRangeNum, (uint)lValue);
        }

        /// <summary>
        /// Mirrors DoSetConstVoltageChargeMr, including the range sent being CurrRangeNum - 1, but
        /// issues the DV instruction.
        /// </summary>
        private bool DoSetConstVoltageDishargeMr(CailBox box, int chlID, int nRangeIndex, double fValue)
        {
            int lValue = BoxKBCalc.VoltageFloatToLong(box, fValue, BoxCalc.GetBoxVoltRangeVal(box, nRangeIndex), DA_ADType.DA);
            int nMaxVoltRangeNum = box.CurrRangeNum - 1;
            LogNC.LogHit(string.Format("DV" + Common.Resource.Resource.SetValue + Common.Resource.Resource.digitalValue + ":{0}", lValue));
            return _caliFunction.SetDVInstruction(box, chlID, (byte)nMaxVoltRangeNum, (uint)lValue);
        }
    }
}
