/*
 * Copies the whole-protection settings from this form's controls into a Common.TelletiaPrtWhole
 * object and checks each upper/lower bound pair, throwing an Exception with a localized message
 * when a pair is out of order. Unit-bearing text goes through TelletiaPrtData.ToBaseValueStr to
 * become a base-unit string, and pairs are checked with TelletiaPrtData.CompareValue. Most fields
 * are written only when their text box is non-blank, so the passed object supplies the previous
 * values for blank boxes. Each check runs after both of its bounds are written, so a throw leaves
 * every earlier assignment in place. Dispose releases the designer's component container.
 */
using System;
using System.Windows.Forms;
using Common.Resource;
using Common;
using static Common.Unit;


namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtWhole : Form
    {
        /// <summary>
        /// Fills whole in place and returns nothing. Callers must catch the exceptions, and must
        /// not assume whole is unchanged after one, because the fields set before the failing check
        /// keep their new values. A field whose box is blank keeps the value whole already had,
        /// except for the fields assigned unconditionally further down.
        /// </summary>
        public void GetWhole(Common.TelletiaPrtWhole whole)
        {
            // A hidden checkbox leaves UsingTempRange as it was rather than forcing it to false.
            if (checkBoxTempRange.Visible)
            {
                whole.UsingTempRange = checkBoxTempRange.Checked;
            }

            // 延时
            if (!string.IsNullOrWhiteSpace(txtWholeDelayTimeH.Text)
                || !string.IsNullOrWhiteSpace(txtWholeDelayTimeMin.Text)
                || !string.IsNullOrWhiteSpace(txtWholeDelayTimeS.Text))
            {
                // Each part defaults to 0 because int.TryParse sets the out value to 0 when the
                // text is blank or not an integer. So "1", "x", "30" reads as 1 h, 0 min, 30 s.
                int h = 0;
                int.TryParse(txtWholeDelayTimeH.Text, out h);
                int min = 0;
                int.TryParse(txtWholeDelayTimeMin.Text, out min);
                int s = 0;
                int.TryParse(txtWholeDelayTimeS.Text, out s);
                // Converts to milliseconds. For example, 1 h, 2 min and 3 s give 3*1000 + 2*60000
                // + 1*3600000 = 3,723,000.
                long delayTime = s * 1000L + min * 60 * 1000L + h * 60 * 60 * 1000L;
                // A total of zero or below is not stored, so entering all zeros keeps the previous
                // delayTime instead of clearing it.
                if (delayTime > 0)
                {
                    whole.delayTime = delayTime.ToString();
                }
            }

            // 步延时
            if (!string.IsNullOrWhiteSpace(txtStepDelayH.Text)
                || !string.IsNullOrWhiteSpace(txtStepDelayMin.Text)
                || !string.IsNullOrWhiteSpace(txtStepDelayS.Text))
            {
                // Same hour/minute/second parsing as the whole delay above, written to delayStep
                // instead.
                int h = 0;
                int.TryParse(txtStepDelayH.Text, out h);
                int min = 0;
                int.TryParse(txtStepDelayMin.Text, out min);
                int s = 0;
                int.TryParse(txtStepDelayS.Text, out s);
                // Same millisecond formula as the whole delay. For example, 0 h, 5 min and 0 s
                // give 300,000.
                long delayTime = s * 1000L + min * 60 * 1000L + h * 60 * 60 * 1000L;
                // As with delayTime, a non-positive total leaves delayStep untouched.
                if (delayTime > 0)
                {
                    whole.delayStep = delayTime.ToString();
                }
            }

            // 电压电流
            if (_startMode == SystemSet.StartMode.TELLETIA_NEXT_1005
                || _startMode == SystemSet.StartMode.TELLETIA_PAVE_OPTIMIZE
                || _startMode == SystemSet.StartMode.TELLETIA_POWER_OPTIMIZE)
            {
                // In these three start modes, the same four text boxes fill the deviation fields,
                // and no upper/lower ordering check is done on them.
                if (!string.IsNullOrWhiteSpace(txtWholeVoltH.Text))
                {
                    whole.prtDeviationVoltH = TelletiaPrtData.ToBaseValueStr(txtWholeVoltH, UnitIndex.V);
                }
                if (!string.IsNullOrWhiteSpace(txtWholeVoltL.Text))
                {
                    whole.PrtDeviationVoltL = TelletiaPrtData.ToBaseValueStr(txtWholeVoltL, UnitIndex.V);
                }
                if (!string.IsNullOrWhiteSpace(txtWholeCurrH.Text))
                {
                    whole.prtDeviationCurrH = TelletiaPrtData.ToBaseValueStr(txtWholeCurrH, UnitIndex.A);
                }
                if (!string.IsNullOrWhiteSpace(txtWholeCurrL.Text))
                {
                    whole.PrtDeviationCurrL = TelletiaPrtData.ToBaseValueStr(txtWholeCurrL, UnitIndex.A);
                }
                
            }
            else
            {
                // In every other start mode, the boxes fill the absolute voltage and current
                // bounds, which are ordered-checked below.
                if (!string.IsNullOrWhiteSpace(txtWholeVoltH.Text))
                {
                    whole.prtVoltH = TelletiaPrtData.ToBaseValueStr(txtWholeVoltH, UnitIndex.V);
                }
                if (!string.IsNullOrWhiteSpace(txtWholeVoltL.Text))
                {
                    whole.prtVoltL = TelletiaPrtData.ToBaseValueStr(txtWholeVoltL, UnitIndex.V);
                }
                // The check reads the stored fields, not the text boxes. If only one bound was
                // typed, it is checked against the other bound's previous value. A result of
                // upper below or equal to lower rejects the pair.
                CompareBase.compareType comparevoltdata = TelletiaPrtData.CompareValue(whole.prtVoltH, whole.prtVoltL);
                if (comparevoltdata == CompareBase.compareType.CompareType_lower || 
                    comparevoltdata == CompareBase.compareType.CompareType_equal)
                {
                    throw new Exception(Resource.wholeVoltUpperMustLargeThanLower);
                }
                if (!string.IsNullOrWhiteSpace(txtWholeCurrH.Text))
                {
                    whole.prtCurrH = TelletiaPrtData.ToBaseValueStr(txtWholeCurrH, UnitIndex.A);
                }
                if (!string.IsNullOrWhiteSpace(txtWholeCurrL.Text))
                {
                    whole.prtCurrL = TelletiaPrtData.ToBaseValueStr(txtWholeCurrL, UnitIndex.A);
                }
                // Works like the voltage check above: it reads the stored current fields, so a
                // blank box is compared using the previous value.
                CompareBase.compareType comparecurrdata = TelletiaPrtData.CompareValue(whole.prtCurrH, whole.prtCurrL);
                if (comparecurrdata == CompareBase.compareType.CompareType_lower ||
                    comparecurrdata == CompareBase.compareType.CompareType_equal)
                {
                    throw new Exception(Resource.wholeCurrUpperMustLargeThanLower);
                }
            }
            

            // 电压检查
            if (!string.IsNullOrWhiteSpace(txtWholeVoltInspect.Text))
            {
                whole.voltInspect = TelletiaPrtData.ToBaseValueStr(txtWholeVoltInspect, UnitIndex.V);
            }

            // 容量倍率
            if (!string.IsNullOrWhiteSpace(txtWholeCapMultH.Text))
            {
                // The capacity multiplier texts are stored as typed, without unit conversion.
                whole.capMult = txtWholeCapMultH.Text;
            }
            if (!string.IsNullOrWhiteSpace(txtWholeCapMultEndL.Text))
            {
                whole.capMultL = txtWholeCapMultEndL.Text;
            }
            if (!string.IsNullOrWhiteSpace(txtWholeCapMultEndH.Text))
            {
                whole.capMultH = txtWholeCapMultEndH.Text;
            }
            // Only capMultH and capMultL are ordered. The value from txtWholeCapMultH goes to
            // capMult and takes no part in this check.
            CompareBase.compareType compareData = TelletiaPrtData.CompareValue(whole.capMultH, whole.capMultL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.wholeCapUpperMustLargeThanLower);
            }

            // 电源电压上下限
            if (!string.IsNullOrWhiteSpace(txtPoVoltH.Text))
            {
                // double.Parse throws FormatException on non-numeric text and parses with the
                // current culture. The other fields go through TelletiaPrtData.ToBaseValueStr
                // instead.
                whole.poVoltH = SystemUnit.ToBaseValue(double.Parse(txtPoVoltH.Text), UnitIndex.V).ToString();
            }
            if (!string.IsNullOrWhiteSpace(txtPoVoltL.Text))
            {
                // Uses the same double.Parse path as poVoltH, so non-numeric text throws a
                // FormatException here rather than one of the localized messages.
                whole.poVoltL = SystemUnit.ToBaseValue(double.Parse(txtPoVoltL.Text), UnitIndex.V).ToString();
            }

            // compareData is reused for every later pair check. Each call overwrites it before it
            // is tested.
            compareData = TelletiaPrtData.CompareValue(whole.poVoltH, whole.poVoltL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.wholePowerVoltUpperMustLargeThanLower);
            }

            // 辅助电源电压上下限
            if (!string.IsNullOrWhiteSpace(txtWholeAuxVoltH.Text))
            {
                whole.auxPrtVoltH = TelletiaPrtData.ToBaseValueStr(txtWholeAuxVoltH, UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(txtWholeAuxVoltL.Text))
            {
                whole.auxPrtVoltL = TelletiaPrtData.ToBaseValueStr(txtWholeAuxVoltL, UnitIndex.V);
            }
            // Checks the auxiliary supply voltage pair after both bounds have been written.
            compareData = TelletiaPrtData.CompareValue(whole.auxPrtVoltH, whole.auxPrtVoltL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.wholeAuxVoltUpperMustLargeThanLower);
            }

            // 辅助电源温度上下限
            if (!string.IsNullOrWhiteSpace(txtWholeAuxTempH.Text))
            {
                whole.auxPrtTempH = TelletiaPrtData.ToBaseValueStr(txtWholeAuxTempH, UnitIndex.DegC);
            }
            if (!string.IsNullOrWhiteSpace(txtWholeAuxTempL.Text))
            {
                whole.auxPrtTempL = TelletiaPrtData.ToBaseValueStr(txtWholeAuxTempL, UnitIndex.DegC);
            }
            // The temperature rise is stored in degrees Celsius but is not compared against the
            // auxiliary temperature bounds.
            if (!string.IsNullOrWhiteSpace(txtTempRise.Text))
            {
                whole.auxTempRise = TelletiaPrtData.ToBaseValueStr(txtTempRise, UnitIndex.DegC);
            }
            // Only the auxiliary high and low temperatures are ordered. auxTempRise is left out of
            // the check.
            compareData = TelletiaPrtData.CompareValue(whole.auxPrtTempH, whole.auxPrtTempL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.wholeAuxTempUpperMustLargeThanLess);
            }

            // 过程记录
            if (!string.IsNullOrWhiteSpace(txtWholeRecordWhenStop.Text))
            {
                // Each process-record value is converted with the seconds unit. None of these four
                // is range-checked.
                whole.recordWhenStop = TelletiaPrtData.ToBaseValueStr(txtWholeRecordWhenStop, UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(txtWholeRecordWhenPrt.Text))
            {
                whole.recordWhenPrt = TelletiaPrtData.ToBaseValueStr(txtWholeRecordWhenPrt, UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(txtWholeRecordWhenPause.Text))
            {
                whole.recordWhenPause = TelletiaPrtData.ToBaseValueStr(txtWholeRecordWhenPause, UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(txtWholeRecordWhenFinish.Text))
            {
                whole.recordWhenFinish = TelletiaPrtData.ToBaseValueStr(txtWholeRecordWhenFinish, UnitIndex.s);
            }

            // 记录时间间隔
            if (!string.IsNullOrWhiteSpace(txtRecordIntervalWhenStop.Text))
            {
                // The record intervals also use seconds and are stored independently of the record
                // values above.
                whole.RecordIntervalWhenStop = TelletiaPrtData.ToBaseValueStr(txtRecordIntervalWhenStop, UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(txtRecordIntervalWhenPrt.Text))
            {
                whole.RecordIntervalWhenPrt = TelletiaPrtData.ToBaseValueStr(txtRecordIntervalWhenPrt, UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(txtRecordIntervalWhenPause.Text))
            {
                whole.RecordIntervalWhenPause = TelletiaPrtData.ToBaseValueStr(txtRecordIntervalWhenPause, UnitIndex.s);
            }
            if (!string.IsNullOrWhiteSpace(txtRecordIntervalWhenFinish.Text))
            {
                whole.RecordIntervalWhenFinish = TelletiaPrtData.ToBaseValueStr(txtRecordIntervalWhenFinish, UnitIndex.s);
            }

            //结束后保护
            if (cbWholePrt.Checked)
            {
                // Sets "1" when checked. Unchecking the box clears WholeStopAndPrt, like
                // the begin-step flags below.
                whole.WholeStopAndPrt = "1";
            }
            else
            {
                whole.WholeStopAndPrt = string.Empty;
            }

            // The early-warning and warning temperatures are stored without being ordered against
            // each other or against any other bound.
            if (!string.IsNullOrWhiteSpace(txtTempEarlyWarning.Text))
            {
                whole.TempEarlyWarning = TelletiaPrtData.ToBaseValueStr(txtTempEarlyWarning, UnitIndex.DegC);
            }
            if (!string.IsNullOrWhiteSpace(txtaTempWarning.Text))
            {
                whole.TempWarning = TelletiaPrtData.ToBaseValueStr(txtaTempWarning, UnitIndex.DegC);
            }

            //防止只使用一个
            if (!string.IsNullOrWhiteSpace(txtTailBatteryCount.Text)
                || !string.IsNullOrWhiteSpace(txtTailBatteryTimeOut.Text))
            {
                // Either both tail-battery fields are filled or neither is. The check only tests
                // for blank text, not whether the text is a number. The message names the empty
                // field by its label's current text.
                if (string.IsNullOrWhiteSpace(txtTailBatteryCount.Text))
                {
                    throw new Exception(Resource.wholePrt + "-" + string.Format(Resource1.empty, lblTailBatteryCount.Text));
                }
                if (string.IsNullOrWhiteSpace(txtTailBatteryTimeOut.Text))
                {
                    throw new Exception(Resource.wholePrt + "-" + string.Format(Resource1.empty, lblTailBatteryTimeOut.Text));
                }
            }


            // Assigned raw and unconditionally, so clearing these boxes clears the stored
            // free-current bounds. Their ordering is checked only at the very end.
            whole.FreeCurrH = txtFreeCurrH.Text;
            whole.FreeCurrL = txtFreeCurrL.Text;

            //电压起始步,上限保护
            if (this.checkBoxVoltH.Checked)
            {
                // Each begin-step flag is "1" when its box is checked and empty otherwise, so
                // these three fields always reflect the current checkbox state.
                whole.prtVoltUpperBeginStep = "1";
            }
            else
            {
                whole.prtVoltUpperBeginStep = string.Empty;
            }

            //电压起始步,下限保护
            if (this.checkBoxVoltL.Checked)
            {
                whole.prtVoltLowerBeginStep = "1";
            }
            else
            {
                whole.prtVoltLowerBeginStep = string.Empty;
            }

            //电压起始步,截止保护
            if (this.checkBoxVoltCutoff.Checked)
            {
                whole.cutoffVoltBeginStep = "1";
            }
            else
            {
                whole.cutoffVoltBeginStep = string.Empty;
            }

            // The count is stored as raw text even when blank. The timeout beside it is converted
            // with the minutes unit and is written only when non-blank.
            whole.TailBatteryCount = txtTailBatteryCount.Text;

            if (!string.IsNullOrWhiteSpace(txtTailBatteryTimeOut.Text))
            {
                whole.TailBatteryTimeOut = TelletiaPrtData.ToBaseValueStr(txtTailBatteryTimeOut, UnitIndex.min);
            }

            // The retest count follows the same rule: raw text even when blank, while the retest
            // timeout is converted only when present.
            whole.TailBatteryCountRetest = txtTailBatteryCountRetest.Text;

            if (!string.IsNullOrWhiteSpace(txtTailBatteryTimeOutRetest.Text))
            {
                whole.TailBatteryTimeOutRetest = TelletiaPrtData.ToBaseValueStr(txtTailBatteryTimeOutRetest, UnitIndex.min);
            }

            if (!string.IsNullOrWhiteSpace(txtTempH.Text))
            {
                whole.TempH = TelletiaPrtData.ToBaseValueStr(txtTempH, UnitIndex.DegC);
            }
            if (!string.IsNullOrWhiteSpace(txtTempL.Text))
            {
                whole.TempL = TelletiaPrtData.ToBaseValueStr(txtTempL, UnitIndex.DegC);
            }

            // Checks the global temperature bounds against each other after both have been
            // written.
            compareData = TelletiaPrtData.CompareValue(whole.TempH, whole.TempL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.GloTempUpperMustLargeThanLower);
            }

            if (!string.IsNullOrWhiteSpace(txtVoltH.Text))
            {
                whole.ScramVoltH = TelletiaPrtData.ToBaseValueStr(txtVoltH, UnitIndex.V);
            }
            if (!string.IsNullOrWhiteSpace(txtVoltL.Text))
            {
                whole.ScramVoltL = TelletiaPrtData.ToBaseValueStr(txtVoltL, UnitIndex.V);
            }

            // Checks the stop-voltage bounds, ScramVoltH and ScramVoltL, the same way.
            compareData = TelletiaPrtData.CompareValue(whole.ScramVoltH, whole.ScramVoltL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.GloStopVoltUpperMustLargeThanLower);
            }

            // This is the last check in the method, so a failure here comes after every field
            // above has already been written to whole.
            compareData = TelletiaPrtData.CompareValue(whole.FreeCurrH, whole.FreeCurrL);
            if (compareData == CompareBase.compareType.CompareType_lower || compareData == CompareBase.compareType.CompareType_equal)
            {
                throw new Exception(Resource.GloTempUpperMustLargeThanLower);
            }
        }
        

        /// <summary>
        /// Standard Windows Forms disposal: the designer's components container is disposed only on
        /// explicit disposal, when disposing is true. The base class then releases the form's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
