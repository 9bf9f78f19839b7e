/*
 * Checks and edits the per-step parameter grid: each row's type cell (colStepValueType) decides
 * how its value cell (colStepValue) is shown, typed, checked and stored. When the current cell
 * moves, the value column header is set to the unit or label for that row's type. Structured types
 * become read-only, so they can only be changed through modal dialogs opened on double-click,
 * which write a parameter object back into the cell. Plain numeric entries are checked in
 * CellValidating for format and sign, and CheckRange checks their size against the voltage,
 * current, power and auxiliary ranges held by the form. GetStepValue finally copies the grid rows
 * into _otherValue.ListStepValue.
 */
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 其他工步技参显示界面
    /// </summary>
    public partial class StepOtherView : Form
    {
        #region 界面事件
        /// <summary>
        /// 单元格数据校验
        /// </summary>
        private void dataGridViewStepValue_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //行头列头不做处理
            if(e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // The row and column both come from the event, so this is always the cell being left.
            // A cell whose committed Value is null skips every check, even when text has been
            // typed into its editor.
            DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if(cell.Value == null)
            {
                return;
            }
            // EditedFormattedValue is the text now in the editor rather than the committed Value,
            // so the checks below see what the user just typed. Text that is empty or only
            // whitespace is accepted without any check.
            string strValue = cell.EditedFormattedValue.ToString();
            //为空不做处理
            if(string.IsNullOrWhiteSpace(strValue))
            {
                return;
            }
            // The type cell of the row must hold a value here, because its Value is converted with
            // ToString before TextToType. The types tested next are the structured ones that
            // CellDoubleClick edits through dialogs, so a number check would never fit them. The
            // same set, plus NULL, is made read-only in OnCurrStepCellChanged.
            SysStepLimit.type colType = SysStepLimit.TextToType(dataGridViewStepValue.Rows[e.RowIndex].Cells[colStepValueType.Name].Value.ToString());
            //不做数值判断
            if(colType == SysStepLimit.type.Expression ||
                colType == SysStepLimit.type.CONDITIONS_EXPRESSION ||
                colType == SysStepLimit.type.PV_CHARGE_VOLT_STEP_DOWN_EXPRESSION ||
                colType == SysStepLimit.type.WATER_COOLER_PARAM ||
                colType == SysStepLimit.type.CHIENVIRONMENT ||
                colType == SysStepLimit.type.BmsLimit ||
                colType == SysStepLimit.type.BMS_CHG_DCHG_SIG_LIMIT ||
                colType == SysStepLimit.type.BmsPrtSet ||
                colType == SysStepLimit.type.BMS_TIMEOUT ||
                colType == SysStepLimit.type.CutoffAbsTime ||
                colType == SysStepLimit.type.DVDT_PARAM ||
                colType == SysStepLimit.type.CAPENG_START_PARAM)
            {
                // Structured types leave here, so neither the sign check nor CheckRange ever sees
                // them.
                return;
            }

            //验证填的值是否合法
            if(e.ColumnIndex == colStepValue.Index)
            {
                //1.必须为数字
                if(!ValueValidate.IsNumber(strValue))
                {
                    // A non-numeric entry shows the message and cancels, but does not return. The
                    // sign check below then parses to 0 and stays quiet, and the range check is
                    // skipped because e.Cancel is already true. The user therefore sees only one
                    // message.
                    System.Windows.Forms.MessageBox.Show(Resource.inputFormatErr);
                    e.Cancel = true;
                }
                //2.不允许负数
                if(colType == SysStepLimit.type.CVDC ||
                    colType == SysStepLimit.type.CCDC ||
                    colType == SysStepLimit.type.CRATE ||
                    colType == SysStepLimit.type.ETA ||
                    colType == SysStepLimit.type.TVDC ||
                    colType == SysStepLimit.type.POWERDC ||
                    colType == SysStepLimit.type.Power ||
                    colType == SysStepLimit.type.CUDC ||
                    colType == SysStepLimit.type.OFFLINE_CAP ||
                    colType == SysStepLimit.type.CCCV_VBATCUTOFF ||
                    colType == SysStepLimit.type.STEP_TOLERANCE)
                {
                    // TryParse leaves 0 when parsing fails, so only a value that parses as
                    // negative, such as "-2.5", triggers this message. Returning here stops
                    // CheckRange from showing a second message for the same entry.
                    double val = 0;
                    double.TryParse(strValue, out val);
                    if(val < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(Resource.canNotSetNegative);
                        e.Cancel = true;
                        return;
                    }
                }
            }

            //3.验证量程合法性
            if(e.Cancel == false && CheckRange(cell, _stepType, colType) == false)
            {
                // CheckRange has already shown its own message when it returns false. Setting
                // e.Cancel keeps the focus in the cell until the value passes or is cleared.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 创建工步时，检查数值量程
        /// </summary>
        bool CheckRange(DataGridViewCell cell, StepType.type stepType, SysStepLimit.type valueType)
        {
            // Returns false only after it has shown a message, either for a value above its range
            // or for a value below the Precision bound when the setting is Forbidden. Every early
            // exit returns true, and an exception is logged and also ends in true, so in those
            // cases the edit is accepted. When _enableEdit is false, no check runs at all.
            try
            {
                if(_enableEdit == false)
                {
                    return true;
                }

                //只检查数值列
                if(cell.ColumnIndex != 1)
                {
                    // Column index 1 is taken to be the value column here. A cell in any other
                    // column passes unchecked, even though the caller reaches this method for
                    // every column.
                    return true;
                }

                //自定义工步，不提示
                if(stepType == Common.StepType.type.SELFDEFINE ||
                    stepType == Common.StepType.type.SEGMENT ||
                    stepType == Common.StepType.type.DURA_CHANGE)
                {
                    return true;
                }
                //可编辑流程，不提示
                if(stepType == Common.StepType.type.CUR_CHANGE_OR_WAIT ||
                    stepType == Common.StepType.type.JUMP_TARGET)
                {
                    return true;
                }

                //不检查的内容
                if(stepType == Common.StepType.type.Rest ||
                    StepType == Common.StepType.type.LOOP_CHARGE_DCHARGE ||
                    stepType == Common.StepType.type.CUR_CHANGE_OR_VOLT_GET ||
                    stepType == Common.StepType.type.OCV ||
                    (int)stepType >= (int)Common.StepType.type.AUXTEMPGET)
                {
                    // For the step types listed above, and for every step type whose enum value is
                    // at or after AUXTEMPGET, only value types ordered at or before CCDC in
                    // SysStepLimit.type are exempt. Value types ordered later still go through the
                    // switch below.
                    if((int)valueType <= (int)SysStepLimit.type.CCDC)
                    {
                        return true;
                    }
                }

                // A null edited value is accepted; the conversion below needs the value as text.
                if(cell.EditedFormattedValue == null)
                {
                    //不做处理
                    return true;
                }

                // The current range for _currRange is cast to int and then changed in place by
                // GetSingleStepRange. This local range is used only by the Power and POWERDC
                // cases; the current cases compare against CurrRange instead.
                double range = (int)Unit.GetCurrRange(_currRange);
                //单小室电流倍率
                GetSingleStepRange(ref range);

                Unit.type unitType = SysStepLimit.UnitType(valueType);
                // The typed text is converted from the display unit of the value type into its
                // base unit, then made absolute, so a sign never changes the outcome of a range
                // check. If the converted text cannot be parsed, the value becomes 0, and 0 then
                // meets the lower bounds below.
                string convertValue = _sysConfig.SysUnit.ToBaseValueStr(cell.EditedFormattedValue.ToString(), unitType);
                double currValue = 0;
                double.TryParse(convertValue, out currValue);
                currValue = Math.Abs(currValue);//绝对值

                switch(valueType)
                {
                    case SysStepLimit.type.CVDC:
                    case SysStepLimit.type.TVDC:
                    case SysStepLimit.type.SINE_U:
                        {
                            //电压，源数据是0.01mV，显示的数据是10uV，所以换算一下
                            currValue /= 10000;
                            // For example, a base value of 42000 becomes 4.2 after the division,
                            // which passes when VoltRange is 5. With Precision 0.001 the lower
                            // bound is 0.005, so 0.003 is rejected under Forbidden, warned about
                            // but kept under Tip, and accepted silently under any other setting. A
                            // zero voltage also falls below this bound.
                            if(currValue > VoltRange)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.volt));
                                return false;
                            }
                            else if(currValue < _sysConfig.sysSet.Precision * VoltRange)
                            {
                                if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.volt));
                                    return false;
                                }
                                else if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.volt));
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.CCDC:
                    case SysStepLimit.type.CUDC:
                        {
                            //允许为0
                            bool zeroCurr = BTS.IsZero(convertValue);

                            // BTS.IsZero tests the converted text, so an entry of exactly zero
                            // skips the too-small check here, which the voltage case does not do.
                            // Math.Abs on CurrRange makes the bound the same whatever sign the
                            // range has.
                            if(currValue > Math.Abs(CurrRange))
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.curr));
                                return false;
                            }
                            else if(currValue < _sysConfig.sysSet.Precision * Math.Abs(CurrRange) && zeroCurr == false)
                            {
                                if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.curr));
                                    return false;
                                }
                                else if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.curr));
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.Power:
                        {
                            //功率
                            double scale = Unit.GetCurrScale((float)range, _devType);
                            // The scale comes from GetCurrScale for the adjusted range and the
                            // device type. The value multiplied by 10/scale must fit in Int32. For
                            // example, with a scale of 10 the value itself must not be above
                            // 2147483647. There is no lower-bound check for this type.
                            if(currValue * (10.0f / scale) > Int32.MaxValue)
                            {
                                System.Windows.Forms.MessageBox.Show(Resource.inputTooLarge);
                                return false;
                            }
                        }
                        break;
                    case SysStepLimit.type.POWERDC:
                        {
                            //功率
                            double pow = range * VoltRange;
                            // The power bound is the adjusted current range times VoltRange; for
                            // example, 100 × 5 gives 500. The Precision bound and the Tip setting
                            // then apply in the same way as for voltage.
                            if(currValue > pow)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.pow));
                                return false;
                            }
                            else if(currValue < _sysConfig.sysSet.Precision * pow)
                            {
                                if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.pow));
                                    return false;
                                }
                                else if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.pow));
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.AUX_CVDC:
                    case SysStepLimit.type.AUX_TVDC:
                    case SysStepLimit.type.AUX_COMPLEX_PWR:
                        {
                            //有辅助并且有辅助量程才进行检查
                            if(_haveAux && AuxVoltRange != 0)
                            {
                                //电压，源数据是0.01mV，显示的数据是10uV，所以换算一下
                                currValue /= 10000;
                                if(currValue > AuxVoltRange)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.auxVolt));
                                    return false;
                                }
                                else if(currValue < _sysConfig.sysSet.Precision * AuxVoltRange)
                                {
                                    if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                    {
                                        System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.auxVolt));
                                        return false;
                                    }
                                    else if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                    {
                                        System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.auxVolt));
                                    }
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.AUX_TEMPDC:
                    case SysStepLimit.type.AUX_SIM_TEMP:
                        {
                            if(_haveAux && AuxTempRange != 0)
                            {
                                //温度
                                currValue /= 10;
                                if(currValue > AuxTempRange)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.auxTemp));
                                    return false;
                                }
                                else if(currValue < _sysConfig.sysSet.Precision * AuxTempRange)
                                {
                                    if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Forbidden)
                                    {
                                        System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.auxTemp));
                                        return false;
                                    }
                                    else if(_sysConfig.sysSet.TipWhenStepValueLessThenThousand == SystemSet.TipType.Tip)
                                    {
                                        System.Windows.Forms.MessageBox.Show(string.Format(Resource1.tooSmall, Resource.auxTemp));
                                    }
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.MAX_VOLT_PROTECT:
                    case SysStepLimit.type.MCV_VOLT_FLUC_THRES_MIN:
                    case SysStepLimit.type.MCV_VOLT_FLUC_THRES_MAX:
                    case SysStepLimit.type.SAFE_MIN_VOLT:
                    case SysStepLimit.type.SAFE_MAX_VOLT:
                    case SysStepLimit.type.CCV_EXCEPTION_MIN_VOLT:
                    case SysStepLimit.type.CCV_EXCEPTION_MAX_VOLT:
                    case SysStepLimit.type.PSU_OUTPUT_A:
                    case SysStepLimit.type.PSU_OUTPUT_B:
                    case SysStepLimit.type.PSU_ACTUAL_OUTPUT:
                        {
                            //电压，源数据是0.01mV，显示的数据是10uV，所以换算一下
                            currValue /= 10000;

                            // Protection and safety voltages are checked only against an upper
                            // bound, scaled by PrtRange as a percentage. For example, VoltRange 5
                            // and PrtRange 110 give 5.5. These types have no too-small check.
                            if(currValue > VoltRange * _sysConfig.sysSet.PrtRange / 100)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.volt));
                                return false;
                            }
                        }
                        break;
                    case SysStepLimit.type.MAX_CURR_PROTEACT:
                    case SysStepLimit.type.SAFE_MIN_CURR:
                    case SysStepLimit.type.SAFE_MAX_CURR:
                    case SysStepLimit.type.ACTUAL_CHG_POWER:
                    case SysStepLimit.type.ACTUAL_DCHG_POWER:
                        {
                            //电流
                            if(currValue > Math.Abs(CurrRange) * _sysConfig.sysSet.PrtRange / 100)
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.curr));
                                return false;
                            }
                        }
                        break;
                    case SysStepLimit.type.AUX_OVER_VOLT:
                    case SysStepLimit.type.AUX_BELOW_VOLT:
                    case SysStepLimit.type.SAFE_MAX_AUXVOLT:
                    case SysStepLimit.type.SAFE_MIN_AUXVOLT:
                        {
                            if(_haveAux && AuxVoltRange != 0)
                            {
                                //电压，源数据是0.01mV，显示的数据是10uV，所以换算一下
                                currValue /= 10000;
                                // The auxiliary voltage limits use the same division by 10000 as
                                // the set values, and are checked only against the upper bound
                                // AuxVoltRange × PrtRange / 100.
                                if(currValue > AuxVoltRange * _sysConfig.sysSet.PrtRange / 100)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.auxVolt));
                                    return false;
                                }
                            }
                        }
                        break;
                    case SysStepLimit.type.AUX_OVER_TEMP:
                    case SysStepLimit.type.AUX_BELOW_TEMP:
                    case SysStepLimit.type.SAFE_MAX_AUXTEMP:
                    case SysStepLimit.type.SAFE_MIN_AUXTEMP:
                    case SysStepLimit.type.STEADY_TEMP_BAND_MIN:
                    case SysStepLimit.type.STEADY_TEMP_BAND_MAX:
                    case SysStepLimit.type.SIM_TEMP_FOLLOW_AUX:
                        {
                            if(_haveAux && AuxTempRange != 0)
                            {
                                //温度，源数据是0.1℃，显示的数据是0.1℃，所以换算一下
                                currValue /= 10;
                                // The auxiliary temperature limits are divided by 10 and checked
                                // only against the upper bound AuxTempRange × PrtRange / 100, and
                                // only when an auxiliary temperature range exists.
                                if(currValue > AuxTempRange * _sysConfig.sysSet.PrtRange / 100)
                                {
                                    System.Windows.Forms.MessageBox.Show(string.Format(Resource1.outofRange, Resource.auxTemp));
                                    return false;
                                }
                            }
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // The exception is logged with this tag and control falls through to return true,
                // so an error never blocks the edit.
                LogFile.LogErr(string.Format("StepListPanel.CheckRange:{0}", ex.ToString()));
            }

            return true;
        }

        /// <summary>
        /// 检查是否有辅助
        /// </summary>
        void CheckAuxValue(string strValue, SysStepLimit.type colType)
        {
            // Warns when a non-blank value is entered for a type that needs an auxiliary channel
            // while the device has none. It only shows a message and changes neither the cell nor
            // any state, so the caller decides what to do next. When _haveAux is true it returns
            // at once without a message.
            if(_haveAux)
            {
                return;
            }

            if(string.IsNullOrWhiteSpace(strValue))
            {
                return;
            }

            // All the auxiliary set values, limits, safety values and the two CVC_SLOPE entries
            // share one message. Every other type returns without a message.
            switch(colType)
            {
                case SysStepLimit.type.AUX_CVDC:
                case SysStepLimit.type.AUX_TVDC:
                case SysStepLimit.type.AUX_TEMPDC:
                case SysStepLimit.type.AUX_COMPLEX_PWR:
                case SysStepLimit.type.AUX_SIM_TEMP:
                case SysStepLimit.type.SIM_TEMP_FOLLOW_AUX:
                case SysStepLimit.type.AUX_CAPACITY:
                case SysStepLimit.type.AUX_FORMULA_SETTING:

                //限值
                case SysStepLimit.type.AUX_OVER_VOLT:
                case SysStepLimit.type.AUX_BELOW_VOLT:
                case SysStepLimit.type.AUX_OVER_TEMP:
                case SysStepLimit.type.AUX_BELOW_TEMP:

                //安全值
                case SysStepLimit.type.SAFE_MAX_AUXVOLT:
                case SysStepLimit.type.SAFE_MIN_AUXVOLT:
                case SysStepLimit.type.SAFE_MAX_AUXTEMP:
                case SysStepLimit.type.SAFE_MIN_AUXTEMP:
                case SysStepLimit.type.STEADY_TEMP_BAND_MIN:
                case SysStepLimit.type.STEADY_TEMP_BAND_MAX:
                //设定特性
                case SysStepLimit.type.CVC_SLOPE_PRE_TIME:
                case SysStepLimit.type.CVC_SLOPE_PRE_RES:
                    {
                        MessageBox.Show(Resource.noAux);
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// DataError:是设备默认处理
        /// </summary>
        private void dataGridViewStepValue_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// 改变单位
        /// </summary>
        private void dataGridViewStepValue_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentCell is null when no cell is current, for example while the grid is
                // empty.
                if(dataGridViewStepValue.CurrentCell == null)
                {
                    return;
                }

                int nRow = dataGridViewStepValue.CurrentCell.RowIndex;
                int nCol = dataGridViewStepValue.CurrentCell.ColumnIndex;
                if(nRow < 0 || nCol < 0)
                {
                    return;
                }

                // The type text stays empty when the row's type cell has no value, and
                // OnCurrStepCellChanged still runs with it.
                string strType = string.Empty;
                if(dataGridViewStepValue.Rows[nRow].Cells[colStepValueType.Index].Value != null)
                {
                    strType = dataGridViewStepValue.Rows[nRow].Cells[colStepValueType.Index].Value.ToString();
                }
                // The header and the read-only state follow the row that is now current, not the
                // row that was left.
                OnCurrStepCellChanged(strType, nRow);
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the one header of the value column from the current row's type, so the header
        /// always describes only that row. It then locks or unlocks the row's value cell. The unit
        /// string comes from the system unit settings, so the header follows whatever units are
        /// configured.
        /// </summary>
        void OnCurrStepCellChanged(string strType, int nRow)
        {
            SysStepLimit.type valueType = SysStepLimit.TextToType(strType);
            // A type whose unit string is not blank always gets "value(unit)". A label chosen from
            // the type is used only when the unit string is blank.
            string strUnit = _sysConfig.SysUnit.GetUnitStr(SysStepLimit.UnitType(valueType));
            if(string.IsNullOrWhiteSpace(strUnit) == false)
            {
                colStepValue.HeaderText = string.Format("{0}({1})", Resource.value, strUnit);
            }
            else
            {
                //脱算电容量的限制步
                if(valueType == SysStepLimit.type.OFFLINE_CAP)
                {
                    colStepValue.HeaderText = string.Format("{0}(Kg)", Resource.value, strUnit);
                }
                //对应一些比较式，条件步，彩色条件步的表达式
                else if(valueType == SysStepLimit.type.CONDITIONS_EXPRESSION ||
                    valueType == SysStepLimit.type.Expression ||
                    valueType == SysStepLimit.type.PV_CHARGE_VOLT_STEP_DOWN_EXPRESSION)
                {
                    colStepValue.HeaderText = Resource.Expression;
                }
                //水冷箱参数
                else if(valueType == SysStepLimit.type.WATER_COOLER_PARAM)
                {
                    colStepValue.HeaderText = Resource.WaterCoolerParam;
                }
                //环境箱参数
                else if(valueType == SysStepLimit.type.CHIENVIRONMENT)
                {
                    colStepValue.HeaderText = Resource.environment;
                }
                //BMS限值
                else if(valueType == SysStepLimit.type.BmsLimit)
                {
                    colStepValue.HeaderText = Resource.BmsLimit;
                }
                //BMS充放电信号
                else if(valueType == SysStepLimit.type.BMS_CHG_DCHG_SIG_LIMIT)
                {
                    colStepValue.HeaderText = Resource.BmsChgDchgSigLimit;
                }
                //BMS保护设置
                else if(valueType == SysStepLimit.type.BmsPrtSet)
                {
                    colStepValue.HeaderText = Resource.BmsPrtSet;
                }
                //BMS通信超时保护
                else if(valueType == SysStepLimit.type.BMS_TIMEOUT)
                {
                    colStepValue.HeaderText = Resource.BMSCommunicationTimeSetting;
                }
                //百分比
                else if(valueType == SysStepLimit.type.STEP_PERCENT)
                {
                    // Percent and millisecond types have no unit string, so their unit text is
                    // fixed here.
                    colStepValue.HeaderText = string.Format("{0}(%)", Resource.value);
                }   
                //毫秒
                else if(valueType == SysStepLimit.type.STEP_MS)
                {
                    colStepValue.HeaderText = string.Format("{0}(ms)", Resource.value);
                }
                //dVdt设置
                else if(valueType == SysStepLimit.type.DVDT_PARAM)
                {
                    // The dV/dt header joins the configured voltage and second unit strings as
                    // "value(a/b)". The capacity and energy header below is built the same way.
                    colStepValue.HeaderText = string.Format("{0}({1}/{2})", Resource.value, _sysConfig.SysUnit.GetUnitStr(Unit.type.Volt), _sysConfig.SysUnit.GetUnitStr(Unit.type.Second));
                }
                //容量&能量
                else if(valueType == SysStepLimit.type.CAPENG_START_PARAM)
                {
                    colStepValue.HeaderText = string.Format("{0}({1}/{2})", Resource.value, _sysConfig.SysUnit.GetUnitStr(Unit.type.Cap), _sysConfig.SysUnit.GetUnitStr(Unit.type.Eng));
                }
                //容差设置
                else if(valueType == SysStepLimit.type.STEP_TOLERANCE)
                {
                    colStepValue.HeaderText = string.Format("{0}(%)", Resource.value, strUnit);
                }
                else
                {
                    // Any other type without a unit string gets the plain value label.
                    colStepValue.HeaderText = Resource.value;
                }
            }

            //开发者模式显示步进工步的内容
            if(TestSimuIni.IsDeveloperMode())
            {
                // In developer mode, the type column header also shows the text that
                // SysStepLimit.GetMap gives for the type.
                colStepValueType.HeaderText = Resource.param + SysStepLimit.GetMap(valueType);
            }

            if(valueType == SysStepLimit.type.NULL ||
                valueType == SysStepLimit.type.Expression ||
                valueType == SysStepLimit.type.CONDITIONS_EXPRESSION ||
                valueType == SysStepLimit.type.PV_CHARGE_VOLT_STEP_DOWN_EXPRESSION ||
                valueType == SysStepLimit.type.WATER_COOLER_PARAM ||
                valueType == SysStepLimit.type.CHIENVIRONMENT ||
                valueType == SysStepLimit.type.BmsLimit ||
                valueType == SysStepLimit.type.BMS_CHG_DCHG_SIG_LIMIT ||
                valueType == SysStepLimit.type.BmsPrtSet ||
                valueType == SysStepLimit.type.BMS_TIMEOUT ||
                valueType == SysStepLimit.type.CutoffAbsTime ||
                valueType == SysStepLimit.type.DVDT_PARAM ||
                valueType == SysStepLimit.type.CAPENG_START_PARAM)
            {
                // These are the types that CellDoubleClick edits through dialogs, plus NULL.
                // Locking them means their cells change only through those dialogs. When a
                // structured type is added, this list, the one in CellValidating and the branches
                // of CellDoubleClick have to match.
                dataGridViewStepValue.Rows[nRow].Cells[colStepValue.Name].ReadOnly = true;
            }
            else
            {
                // Every other type is set editable explicitly instead of keeping the state the
                // cell had before.
                dataGridViewStepValue.Rows[nRow].Cells[colStepValue.Name].ReadOnly = false;
            }
        }

        /// <summary>
        /// 双击时弹出编辑框
        /// </summary>
        private void dataGridViewStepValue_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header rows are ignored. Every branch below acts only on the value column, and a
                // double-click on the type column does nothing.
                if(e.RowIndex < 0)
                {
                    return;
                }

                string strType = string.Empty;
                if(dataGridViewStepValue.Rows[e.RowIndex].Cells[colStepValueType.Index].Value != null)
                {
                    strType = dataGridViewStepValue.Rows[e.RowIndex].Cells[colStepValueType.Index].Value.ToString();
                }
                // The row's type chooses which dialog opens. A dialog closed with OK replaces the
                // cell value, and Cancel leaves it as it was.
                SysStepLimit.type colType = SysStepLimit.TextToType(strType);
                if(colType == SysStepLimit.type.Expression
                    || colType == SysStepLimit.type.CONDITIONS_EXPRESSION
                    || colType == SysStepLimit.type.PV_CHARGE_VOLT_STEP_DOWN_EXPRESSION)
                {
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        ExpressionWnd wnd = new ExpressionWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.IsGrobleSet = false;

                        // An existing ConditionStep fills in the dialog. Any other value, or null,
                        // opens the dialog empty.
                        ConditionStep condStep = cell.Value as ConditionStep;
                        if(null != condStep)
                        {
                            wnd.ExpressionName = condStep.ExpressionName;
                            wnd.ExpressionValue = condStep.Expression;
                        }

                        // Expressions are stored only when the dialog returns OK and the form is
                        // editable. The new ConditionStep always gets ConditionType Expression,
                        // whichever of the three expression row types the row is.
                        if(wnd.ShowDialog() == DialogResult.OK && _enableEdit)
                        {
                            condStep = new ConditionStep();
                            condStep.ConditionType = ConditionStep.type.Expression;
                            condStep.ExpressionName = wnd.ExpressionName;
                            condStep.Expression = wnd.ExpressionValue;
                            cell.Value = condStep;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.WATER_COOLER_PARAM)
                {
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        WaterCoolerWnd wnd = new WaterCoolerWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.SysUnit = _sysConfig.SysUnit;

                        WaterCoolerParam waterParam = cell.Value as WaterCoolerParam;
                        if(null != waterParam)
                        {
                            // Stored base values are turned into display strings for the dialog.
                            // On OK, a new object is built from the converted strings, and the
                            // current SysUnit is attached to it.
                            wnd.Temp = _sysConfig.SysUnit.ToDisplayValueStr(waterParam.Temp, Unit.type.Temp, 0, true);
                            wnd.Flow = _sysConfig.SysUnit.ToDisplayValueStr(waterParam.Flow, Unit.type.Flow, 0, true);
                        }

                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            waterParam = new WaterCoolerParam();
                            waterParam.Temp = _sysConfig.SysUnit.ToBaseValue(wnd.Temp, Unit.type.Temp);
                            waterParam.Flow = _sysConfig.SysUnit.ToBaseValue(wnd.Flow, Unit.type.Flow);
                            waterParam.SysUnit = _sysConfig.SysUnit;
                            cell.Value = waterParam;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.CHIENVIRONMENT)
                {
                    //环境箱参数
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        EnvironmentWnd wnd = new EnvironmentWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.SysConfig = _sysConfig;
                        // The object in the cell, which may be null, is handed straight to the
                        // dialog, and whatever the dialog returns is stored on OK.
                        wnd.Environment = cell.Value as EnvironmentParam;
                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            cell.Value = wnd.Environment;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.BmsLimit)
                {
                    //BMS限值
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        BmsLimitParam limitParam = new BmsLimitParam();
                        BmsLimitParam limitInCell = cell.Value as BmsLimitParam;
                        if(null != limitInCell)
                        {
                            // The cell's own object is used when it has the right type; otherwise
                            // a new default object is used. The dialog receives a Clone, so
                            // changes made before Cancel never reach the object still held by the
                            // cell.
                            limitParam = limitInCell;
                        }

                        BmsLimitWnd wnd = new Steps.BmsLimitWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.ListDbc = _listDbc;
                        wnd.Smbus = _smbus;
                        wnd.BmsLimit = limitParam.Clone();
                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            cell.Value = wnd.BmsLimit;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.BMS_CHG_DCHG_SIG_LIMIT)
                {
                    //BMS充放电信号
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        var bmsChgDchgLimitParam = new BmsChgDchgLimitParam();
                        var bmsChgDchgLimitParamInCell = cell.Value as BmsChgDchgLimitParam;
                        if(null != bmsChgDchgLimitParamInCell)
                        {
                            bmsChgDchgLimitParam = bmsChgDchgLimitParamInCell;
                        }

                        var wnd = new BmsChgDchgLimitWnd();
                        // This dialog also receives the form's step type, as well as the DBC list
                        // and the SMBus setting.
                        wnd.StepType = _stepType;
                        wnd.EnableEdit = _enableEdit;
                        wnd.ListDbc = _listDbc;
                        wnd.Smbus = _smbus;
                        wnd.SignalLimit = bmsChgDchgLimitParam.Clone();
                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            cell.Value = wnd.SignalLimit;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.BmsPrtSet)
                {
                    //BMS保护设置
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        BmsPrtSetValue prtSetParam = new BmsPrtSetValue();
                        BmsPrtSetValue prtSetParamInCell = cell.Value as BmsPrtSetValue;
                        if(null != prtSetParamInCell)
                        {
                            prtSetParam = prtSetParamInCell;
                        }

                        BmsPrtSetWnd wnd = new Steps.BmsPrtSetWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.ListDbc = _listDbc;
                        wnd.Smbus = _smbus;
                        wnd.BmsPrtSet = prtSetParam.Clone();
                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            cell.Value = wnd.BmsPrtSet;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.BMS_TIMEOUT)
                {
                    //BMS通信超时保护
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        BmsCommTimeParam bmsCommTimeParam = new BmsCommTimeParam();
                        BmsCommTimeParam bmsCommTimeParamInCell = cell.Value as BmsCommTimeParam;
                        if(null != bmsCommTimeParamInCell)
                        {
                            bmsCommTimeParam = bmsCommTimeParamInCell;
                        }
                        BmsCommTimeWnd wnd = new BmsCommTimeWnd();
                        wnd.EnableEdit = _enableEdit;
                        // The dialog again works on a Clone, so the cell keeps its object until OK
                        // is pressed.
                        wnd.BmsCommTime = bmsCommTimeParam.Clone();
                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            cell.Value = wnd.BmsCommTime;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.CutoffAbsTime)
                {
                    //绝对截止时间
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        CutoffAbsTimeParam cutoffAbsTime = cell.Value as CutoffAbsTimeParam;
                        CutoffAbsTimeWnd wnd = new CutoffAbsTimeWnd();
                        // The cell's object, possibly null, is passed without a copy, and on OK
                        // the dialog's object replaces it.
                        wnd.CutoffAbsTime = cutoffAbsTime;
                        wnd.EnableEdit = _enableEdit;
                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            cell.Value = wnd.CutoffAbsTime;
                        }
                    }
                }
                else if(colType == SysStepLimit.type.DVDT_PARAM)
                {
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        dVdtParamWnd wnd = new dVdtParamWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.SysUnit = _sysConfig.SysUnit;
                        wnd.SysMinRecordTime = _sysConfig.sysSet.MinRecordTime;
                        wnd.OtherEdit = true;

                        dVdtParam dVdt = cell.Value as dVdtParam;
                        if(dVdt != null)
                        {
                            wnd.dV = _sysConfig.SysUnit.ToDisplayValueStr(dVdt.dV, Unit.type.Volt, 0, true);
                            wnd.dT = _sysConfig.SysUnit.ToDisplayValueStr(dVdt.dT, Unit.type.Second, 0, true);
                        }

                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            // Both dV and dT must be filled in. If either is blank on OK, the cell
                            // is cleared to null. dT is converted to base seconds and then to
                            // UInt32 with BTS.ToUInt32.
                            if(!string.IsNullOrWhiteSpace(wnd.dV) && !string.IsNullOrWhiteSpace(wnd.dT))
                            {
                                dVdt = new dVdtParam();
                                dVdt.dV = _sysConfig.SysUnit.ToBaseValue(wnd.dV, Unit.type.Volt);
                                dVdt.dT = BTS.ToUInt32(_sysConfig.SysUnit.ToBaseValue(wnd.dT, Unit.type.Second));
                                dVdt.SysUnit = _sysConfig.SysUnit;
                                cell.Value = dVdt;
                            }
                            else
                            {
                                cell.Value = null;
                            }
                        }
                    }
                }
                else if(colType == SysStepLimit.type.CAPENG_START_PARAM)
                {
                    if(e.ColumnIndex == colStepValue.Index)
                    {
                        DataGridViewCell cell = dataGridViewStepValue.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        CapEngParamWnd wnd = new CapEngParamWnd();
                        wnd.EnableEdit = _enableEdit;
                        wnd.SysUnit = _sysConfig.SysUnit;
                        wnd.OtherEdit = true;

                        CapEngStart capEngStart = cell.Value as CapEngStart;
                        if(capEngStart != null)
                        {
                            wnd.Cap = _sysConfig.SysUnit.ToDisplayValueStr(capEngStart.Cap, Unit.type.Cap, 0, true);
                            wnd.Eng = _sysConfig.SysUnit.ToDisplayValueStr(capEngStart.Eng, Unit.type.Eng, 0, true);
                            // ClearValue is shown as text. On OK it is read back with byte.Parse,
                            // so non-numeric text or a number outside 0–255 throws. The exception
                            // is logged by the catch below, and the cell keeps its old value.
                            wnd.Isclear = capEngStart.ClearValue.ToString();
                        }

                        if(wnd.ShowDialog() == DialogResult.OK)
                        {
                            // Both capacity and energy must be filled in; if either is blank on
                            // OK, the cell is cleared to null.
                            if(!string.IsNullOrWhiteSpace(wnd.Cap) && !string.IsNullOrWhiteSpace(wnd.Eng))
                            {
                                capEngStart = new CapEngStart();
                                capEngStart.Cap = _sysConfig.SysUnit.ToBaseValue(wnd.Cap, Unit.type.Cap);
                                capEngStart.Eng = _sysConfig.SysUnit.ToBaseValue(wnd.Eng, Unit.type.Eng);
                                capEngStart.ClearValue = byte.Parse(wnd.Isclear);
                                capEngStart.SysUnit = _sysConfig.SysUnit;
                                cell.Value = capEngStart;
                            }
                            else
                            {
                                cell.Value = null;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds _otherValue.ListStepValue from every grid row, using GetRows and the
        /// GetStepValue overload that takes rows. The list is cleared first, so calling this again
        /// does not add duplicates. It returns true in every case.
        /// </summary>
        bool GetStepValue()
        {
            _otherValue.ListStepValue.Clear();
            _otherValue.ListStepValue.AddRange(GetStepValue(GetRows(dataGridViewStepValue.Rows)));
            return true;
        }
    }
}
