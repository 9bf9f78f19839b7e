/*
 * Sets up and fills the form that edits whole-program protection settings. Init takes an edit
 * flag, a single-step flag and a start mode. It disables the inputs when editing is off, then
 * shows or hides panels by start mode, by the _prtType field and by debug settings. SetWhole
 * copies a Common.TelletiaPrtWhole record into the controls: millisecond delay strings become
 * hour, minute and second boxes, most numbers pass through TelletiaPrtData.SetText with a unit and
 * the current range, and "1" flags become checked boxes. SetWhole reads _startMode, which Init
 * stores, to choose which limit fields fill the voltage and current boxes.
 */
using CommonCtrl;
using System.Windows.Forms;

namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtWhole : System.Windows.Forms.Form
    {
        /// <summary>
        /// 初始化，可以设置为只读
        /// </summary>
        public void Init(bool bEnableEdit, bool bSingleStep, Common.SystemSet.StartMode startMode)
        {
            // The start mode is kept in a field because SetWhole later reads it to choose between
            // deviation limits and absolute limits.
            _startMode = startMode;
            this.RefreshLanguage();
            _enableEdit = bEnableEdit;
            // Read-only mode switches off each input one by one. The panelStepGlo contents are
            // handed to TelletiaPrtData.EnableCtrol instead of being listed here.
            if (!_enableEdit)
            {
                this.checkBoxTempRange.Enabled = false;
                this.txtWholeDelayTimeH.Enabled = false;
                this.txtWholeDelayTimeMin.Enabled = false;
                this.txtWholeDelayTimeS.Enabled = false;
                this.txtStepDelayH.Enabled = false;
                this.txtStepDelayMin.Enabled = false;
                this.txtStepDelayS.Enabled = false;
                this.txtWholeVoltH.Enabled = false;
                this.txtWholeVoltL.Enabled = false;
                this.txtWholeVoltInspect.Enabled = false;
                this.txtWholeCurrH.Enabled = false;
                this.txtWholeCurrL.Enabled = false;
                this.txtWholeCapMultH.Enabled = false;
                this.txtWholeCapMultEndL.Enabled = false;
                this.txtWholeCapMultEndH.Enabled = false;
                this.txtPoVoltH.Enabled = false;
                this.txtPoVoltL.Enabled = false;
                this.txtWholeAuxVoltH.Enabled = false;
                this.txtWholeAuxVoltL.Enabled = false;
                this.txtWholeAuxTempH.Enabled = false;
                this.txtWholeAuxTempL.Enabled = false;
                this.txtWholeRecordWhenStop.Enabled = false;
                this.txtWholeRecordWhenPrt.Enabled = false;
                this.txtWholeRecordWhenPause.Enabled = false;
                this.txtWholeRecordWhenFinish.Enabled = false;
                this.txtRecordIntervalWhenStop.Enabled = false;
                this.txtRecordIntervalWhenPrt.Enabled = false;
                this.txtRecordIntervalWhenPause.Enabled = false;
                this.txtRecordIntervalWhenFinish.Enabled = false;
                this.cbWholePrt.Enabled = false;
                this.txtTempRise.Enabled = false;
                this.checkBoxVoltH.Enabled = false;
                this.checkBoxVoltL.Enabled = false;
                this.checkBoxVoltCutoff.Enabled = false;
                this.txtTailBatteryCount.Enabled = false;
                this.txtTailBatteryTimeOut.Enabled = false;
                this.txtTailBatteryCountRetest.Enabled = false;
                this.txtTailBatteryTimeOutRetest.Enabled = false;
                this.txtTempEarlyWarning.Enabled = false;
                this.txtaTempWarning.Enabled = false;
                this.txtFreeCurrH.Enabled = false;
                this.txtFreeCurrL.Enabled = false;
                TelletiaPrtData.EnableCtrol(this.panelStepGlo);
            }

            // Read-only and single-step both hide the delay, inspection, voltage and current
            // panels. In the editable case only panelVoltInspect is forced visible, and the other
            // three keep whatever visibility they already had.
            if (!_enableEdit || bSingleStep)
            {
                this.panelPrtDelay.Visible = false;
                this.panelVoltInspect.Visible = false;
                this.panelVoltPrt.Visible = false;
                this.panelCurrPrt.Visible = false;
            }
            else
            {
                this.panelVoltInspect.Visible = true;
            }

            // The step-global panel appears only for ALDETOR start modes. Its labels are rebuilt
            // from a resource string, a TestSimuIni.GetMap lookup and a comparison sign, so ">="
            // marks an upper limit and "<=" marks a lower one.
            if (Common.SystemSet.IsALDETOR(startMode))
            {
                this.panelStepGlo.Visible = true;
                this.lblWholeVoltH.Text = Common.Resource.Resource.ChgPrtVolt + Common.TestSimuIni.GetMap(1, 16) + " >=";
                this.lblWholeVoltL.Text = Common.Resource.Resource.DchgPrtVolt + Common.TestSimuIni.GetMap(1, 17) + " <=";
                this.lblWholeCurrH.Text = Common.Resource.Resource.ChgUpperCurrent + Common.TestSimuIni.GetMap(1, 18) + " >=";
                this.lblWholeCurrL.Text = Common.Resource.Resource.DchgPrtCurr + Common.TestSimuIni.GetMap(1, 19) + " <=";
                this.lblWholeCapMultH.Text = Common.Resource.Resource.ChgDChgTotalCap + Common.TestSimuIni.GetMap(3, 26) + " >=";
                this.lblWholeVoltInspect.Text = Common.Resource.Resource.RetestErrVolt + Common.TestSimuIni.GetMap(3, 27) + " >=";
            }
            else
            {
                // In every other start mode the step-global panel is hidden whole, so its controls
                // are neither shown nor edited.
                this.panelStepGlo.Visible = false;
            }

            // The temperature-rise panel is shown for exactly one start mode, PRIRALORLowBat.
            if (_startMode == Common.SystemSet.StartMode.PRIRALORLowBat)
            {
                this.panelTempUpPrt.Visible = true;
            }
            else
            {
                this.panelTempUpPrt.Visible = false;
            }

            // _prtType is read here but never assigned in this method, so its value at the moment
            // Init runs decides the result. SOLTELIX shows only the positive-voltage panel,
            // PRIRALOR shows only the capacity-multiple end panel, and any other type shows both.
            if (_prtType == Common.SystemSet.AdvancedType.SOLTELIX)
            {
                this.panelPoVolt.Visible = true;
                this.panelCapMultEnd.Visible = false;
            }
            else if (_prtType == Common.SystemSet.AdvancedType.PRIRALOR)
            {
                this.panelCapMultEnd.Visible = true;
                this.panelPoVolt.Visible = false;
            }
            else
            {
                this.panelCapMultEnd.Visible = true;
                this.panelPoVolt.Visible = true;
            }

            // For read-only or single-step use, the auxiliary group is shrunk to heights 39 and
            // 48. Its voltage and temperature limit rows (label, box and unit label) are hidden,
            // so the space they leave closes up.
            if (!_enableEdit || bSingleStep)
            {
                this.panelVoltPrt.Visible = false;
                this.panelCurrPrt.Visible = false;
                this.groupWholeAuxPrt.Height = 39;
                this.panelAuxPrt.Height = 48;
                this.lblWholeAuxVoltH.Visible = false;
                this.txtWholeAuxVoltH.Visible = false;
                this.lblWholeUnitAuxVoltH.Visible = false;
                this.lblWholeAuxVoltL.Visible = false;
                this.txtWholeAuxVoltL.Visible = false;
                this.lblWholeUnitAuxVoltL.Visible = false;
                this.lblWholeAuxTempH.Visible = false;
                this.txtWholeAuxTempH.Visible = false;
                this.lblWholeUnitAuxTempH.Visible = false;
                this.lblWholeAuxTempL.Visible = false;
                this.txtWholeAuxTempL.Visible = false;
                this.lblWholeUnitAuxTempL.Visible = false;
            }

            //测试工具
            if (!Common.TestSimuIni.IsBTSClientDebug() && !Common.SystemSet.IsSoft(startMode))
            {
                // The temperature-range panel stays visible only for a debug client or a soft
                // start mode. SetWhole still sets checkBoxTempRange even while the panel is
                // hidden.
                this.panelTempRange.Visible = false;
            }
        }

        public void SetWhole(Common.TelletiaPrtWhole whole, int nCurrRange)
        {
            // Each control is overwritten from the record, so calling this again replaces earlier
            // values instead of merging with them.
            this.checkBoxTempRange.Checked = whole.UsingTempRange;
            if (!string.IsNullOrWhiteSpace(whole.delayTime))
            {
                long nResult = 0;
                // delayTime is read as milliseconds; a value that does not parse leaves nResult at
                // 0, so every box below is cleared.
                long.TryParse(whole.delayTime, out nResult);
                // The millisecond remainder is worked out and thrown away, so "1999" shows as 1
                // second and "999" shows as all boxes empty.
                _ = nResult % 1000;
                nResult /= 1000;
                int second = (int)(nResult % 60);
                nResult /= 60;
                int minute = (int)(nResult % 60);
                // Hours are not wrapped at 24. Example: "3723500" gives 3723 s, so second 3, then
                // 62 min, so minute 2 and hour 1. "90000000" gives 90000 s, which is 1500 min, so
                // 0 min and 25 hours.
                int hour = (int)(nResult / 60);
                // A zero part leaves its box empty instead of writing "0".
                this.txtWholeDelayTimeH.Text = "";
                this.txtWholeDelayTimeMin.Text = "";
                this.txtWholeDelayTimeS.Text = "";
                if (hour != 0)
                {
                    this.txtWholeDelayTimeH.Text = hour.ToString();
                }

                if (minute != 0)
                {
                    this.txtWholeDelayTimeMin.Text = minute.ToString();
                }

                if (second != 0)
                {
                    this.txtWholeDelayTimeS.Text = second.ToString();
                }
            }
            else
            {
                // A null, empty or blank delay clears all three boxes, the same display as a delay
                // of zero.
                this.txtWholeDelayTimeH.Text = "";
                this.txtWholeDelayTimeMin.Text = "";
                this.txtWholeDelayTimeS.Text = "";
            }

            if (!string.IsNullOrWhiteSpace(whole.delayStep))
            {
                long nResult = 0;
                // delayStep is split the same way as delayTime: milliseconds, remainder dropped,
                // then seconds, minutes and unbounded hours; a zero part leaves its box empty.
                long.TryParse(whole.delayStep, out nResult);
                _ = nResult % 1000;
                nResult /= 1000;
                int second = (int)(nResult % 60);
                nResult /= 60;
                int minute = (int)(nResult % 60);
                int hour = (int)(nResult / 60);
                this.txtStepDelayH.Text = "";
                this.txtStepDelayMin.Text = "";
                this.txtStepDelayS.Text = "";
                if (hour != 0)
                {
                    this.txtStepDelayH.Text = hour.ToString();
                }

                if (minute != 0)
                {
                    this.txtStepDelayMin.Text = minute.ToString();
                }

                if (second != 0)
                {
                    this.txtStepDelayS.Text = second.ToString();
                }
            }
            else
            {
                this.txtStepDelayH.Text = "";
                this.txtStepDelayMin.Text = "";
                this.txtStepDelayS.Text = "";
            }

            // For the MELVOFEN, CATLEAS and SOFT start modes, the voltage and current boxes show
            // the deviation limits. For all other modes the same four boxes show the absolute
            // prtVolt and prtCurr limits, so the box meaning depends on the mode Init stored.
            if (_startMode == Common.SystemSet.StartMode.MELVOFEN || _startMode == Common.SystemSet.StartMode.CATLEAS || _startMode == Common.SystemSet.StartMode.SOFT)
            {
                TelletiaPrtData.SetText(whole.prtDeviationVoltH, this.txtWholeVoltH, Common.Unit.UnitIndex.V, nCurrRange);
                TelletiaPrtData.SetText(whole.PrtDeviationVoltL, this.txtWholeVoltL, Common.Unit.UnitIndex.V, nCurrRange);
                TelletiaPrtData.SetText(whole.prtDeviationCurrH, this.txtWholeCurrH, Common.Unit.UnitIndex.A, nCurrRange);
                TelletiaPrtData.SetText(whole.PrtDeviationCurrL, this.txtWholeCurrL, Common.Unit.UnitIndex.A, nCurrRange);
            }
            else
            {
                TelletiaPrtData.SetText(whole.prtVoltH, this.txtWholeVoltH, Common.Unit.UnitIndex.V, nCurrRange);
                TelletiaPrtData.SetText(whole.prtVoltL, this.txtWholeVoltL, Common.Unit.UnitIndex.V, nCurrRange);
                TelletiaPrtData.SetText(whole.prtCurrH, this.txtWholeCurrH, Common.Unit.UnitIndex.A, nCurrRange);
                TelletiaPrtData.SetText(whole.prtCurrL, this.txtWholeCurrL, Common.Unit.UnitIndex.A, nCurrRange);
            }

            // The inspection voltage is filled whatever the mode, even when Init has hidden its
            // panel.
            TelletiaPrtData.SetText(whole.voltInspect, this.txtWholeVoltInspect, Common.Unit.UnitIndex.V, nCurrRange);
            // The capacity multiple uses the SetText overload without unit or range. The two end
            // values below are copied as raw strings, and a blank string becomes an empty box.
            TelletiaPrtData.SetText(whole.capMult, this.txtWholeCapMultH);
            if (!string.IsNullOrWhiteSpace(whole.capMultL))
            {
                this.txtWholeCapMultEndL.Text = whole.capMultL;
            }
            else
            {
                this.txtWholeCapMultEndL.Text = "";
            }

            if (!string.IsNullOrWhiteSpace(whole.capMultH))
            {
                this.txtWholeCapMultEndH.Text = whole.capMultH;
            }
            else
            {
                this.txtWholeCapMultEndH.Text = "";
            }

            // The positive-voltage, auxiliary, temperature-rise and record values are all set even
            // if their panels are hidden, so the controls always mirror the record.
            TelletiaPrtData.SetText(whole.poVoltH, this.txtPoVoltH, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(whole.poVoltL, this.txtPoVoltL, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(whole.auxPrtVoltH, this.txtWholeAuxVoltH, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(whole.auxPrtVoltL, this.txtWholeAuxVoltL, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(whole.auxPrtTempH, this.txtWholeAuxTempH, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(whole.auxPrtTempL, this.txtWholeAuxTempL, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(whole.auxTempRise, this.txtTempRise, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(whole.recordWhenStop, this.txtWholeRecordWhenStop, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.recordWhenPrt, this.txtWholeRecordWhenPrt, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.recordWhenPause, this.txtWholeRecordWhenPause, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.recordWhenFinish, this.txtWholeRecordWhenFinish, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.RecordIntervalWhenStop, this.txtRecordIntervalWhenStop, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.RecordIntervalWhenPrt, this.txtRecordIntervalWhenPrt, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.RecordIntervalWhenPause, this.txtRecordIntervalWhenPause, Common.Unit.UnitIndex.s, nCurrRange);
            TelletiaPrtData.SetText(whole.RecordIntervalWhenFinish, this.txtRecordIntervalWhenFinish, Common.Unit.UnitIndex.s, nCurrRange);
            // Only the exact string "1" checks the box. Null, "0", "true" or any other text leaves
            // it unchecked.
            if (whole.WholeStopAndPrt == "1")
            {
                this.cbWholePrt.Checked = true;
            }
            else
            {
                this.cbWholePrt.Checked = false;
            }

            // The tail-battery counts are copied as raw text. The matching timeouts go through
            // SetText with the minute unit.
            txtTailBatteryCount.Text = whole.TailBatteryCount;
            TelletiaPrtData.SetText(whole.TailBatteryTimeOut, txtTailBatteryTimeOut, Common.Unit.UnitIndex.min, nCurrRange);
            txtTailBatteryCountRetest.Text = whole.TailBatteryCountRetest;
            TelletiaPrtData.SetText(whole.TailBatteryTimeOutRetest, txtTailBatteryTimeOutRetest, Common.Unit.UnitIndex.min, nCurrRange);

            // The temperature and emergency-stop voltage limits fill txtTempH, txtTempL, txtVoltH
            // and txtVoltL. These boxes are not in Init's read-only list.
            TelletiaPrtData.SetText(whole.TempH, txtTempH, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(whole.TempL, txtTempL, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(whole.ScramVoltH, txtVoltH, Common.Unit.UnitIndex.V, nCurrRange);
            TelletiaPrtData.SetText(whole.ScramVoltL, txtVoltL, Common.Unit.UnitIndex.V, nCurrRange);

            TelletiaPrtData.SetText(whole.TempEarlyWarning, txtTempEarlyWarning, Common.Unit.UnitIndex.DegC, nCurrRange);
            TelletiaPrtData.SetText(whole.TempWarning, txtaTempWarning, Common.Unit.UnitIndex.DegC, nCurrRange);
            // The free-current limits are copied as raw text with no unit handling, so a null
            // field leaves an empty box.
            txtFreeCurrH.Text = whole.FreeCurrH;
            txtFreeCurrL.Text = whole.FreeCurrL;
            

            // The three begin-step flags follow the same rule as WholeStopAndPrt: only "1" checks
            // the box and any other value clears it.
            if (whole.prtVoltUpperBeginStep == "1")
            {
                this.checkBoxVoltH.Checked = true;
            }
            else
            {
                this.checkBoxVoltH.Checked = false;
            }

            if (whole.prtVoltLowerBeginStep == "1")
            {
                this.checkBoxVoltL.Checked = true;
            }
            else
            {
                this.checkBoxVoltL.Checked = false;
            }

            if (whole.cutoffVoltBeginStep == "1")
            {
                this.checkBoxVoltCutoff.Checked = true;
            }
            else
            {
                this.checkBoxVoltCutoff.Checked = false;
            }
        }
    }
}
