/*
 * Validates slope step inputs, drives the control-step panel and its BMS data editor, and loads
 * simulation-step data for the step parameter window. A control type change clears the control
 * inputs, then RefreshCtrlDisplay derives visibility flags and calls the title/unit and CAN-text
 * refreshers. BMS data lives in _CtrlListDbc and _CtrlSmbus, filled by CloneCtrlBmsParam and
 * replaced when the WinBinData dialog is accepted. Simulation data moves through three shared
 * lists: text rows in _simListDataStr, parsed numbers in _simListData, and absolute-time points in
 * _simListAddData. The grid and the chart are rebuilt from these lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Resource;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfControl;
using WpfControl.Utils;
using WpfControl.Controls;
using WpfStep.View.NetComm;
using LiveCharts;
using System.IO;
using Res = Common.Resource.Resource;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// WinFlowStepParamSet.xaml 的交互逻辑
    /// </summary>
    public partial class WinFlowStepParamSet : WindowPopup, INotifyPropertyChanged
    {
        //检查起始值和截至值是否相同
        private bool SlopeCheckStartAndEndValue(double dStart, double dEnd, bool bTip)
        {
            // The start and end values count as equal when their difference passes BTS.IsZero, so
            // a zero-length slope is rejected. bTip only decides whether a message is shown; the
            // return value is the same either way.
            if (BTS.IsZero(dStart - dEnd))
            {
                //相同
                if (bTip)
                {
                    MessageBoxEx.Show(Res.startValueSameEnd, Res.tip);
                }

                return false;
            }

            // Ramp slopes may cross zero, so the sign rule below applies only to the other
            // slope types.
            if (SlopeType != SlopeStep.type.Ramp)
            {
                // A negative product means opposite signs. For example, start -2 and end 3 give -6
                // and are rejected. A zero at either end gives a product of 0, which passes.
                if (dStart * dEnd < 0)
                {
                    //异号
                    if (bTip)
                    {
                        MessageBoxEx.Show(Res.StartAndEndValueTip, Res.tip);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only complete rows get an index. A row whose BeginValue, EndValue or Slope is null shows
        /// a blank index. A complete row shows its 1-based position j+1, and incomplete rows still
        /// count toward that position. For example, rows complete, incomplete, complete show "1",
        /// "", "3".
        /// </summary>
        private void RefreshSlopeIndex()
        {
            if (SlopeItems.Count == 0)
            {
                return;
            }

            for (int j = 0; j < SlopeItems.Count; j++)
            {
                if (SlopeItems[j].BeginValue == null || SlopeItems[j].EndValue == null || SlopeItems[j].Slope == null)
                {
                    SlopeItems[j].Index = "";
                }
                else
                {
                    SlopeItems[j].Index = (j + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Checks the magnitude, so a negative value such as -3 is tested as 3. The minimum is
        /// _slopeMinCurr for current slopes and _slopeMinVolt for voltage slopes. Every other slope
        /// type always passes.
        /// </summary>
        private bool SlopeCheckRange(double value, bool tip)
        {
            if (SlopeType == SlopeStep.type.slopeCurr)
            {
                if (Math.Abs(value) < _slopeMinCurr)
                {
                    if (tip)
                    {
                        MessageBoxEx.Show(Res.CurrCannotLessThan5, Res.tip);
                    }

                    return false;
                }
            }
            else if (SlopeType == SlopeStep.type.slopeVolt)
            {
                if (Math.Abs(value) < _slopeMinVolt)
                {
                    if (tip)
                    {
                        MessageBoxEx.Show(Res.VoltCannotLessThan5, Res.tip);
                    }

                    return false;
                }
            }

            return true;
        }



        private void RefreshCtrlDisplay()
        {
            // The first value box is shown for each listed control type. Every other type hides
            // it, including yqnr and ChangeMode, which use the switch instead.
            if (ControlType == ControlStep.CtrlType.Delay || ControlType == ControlStep.CtrlType.AdapterYLFB
                || ControlType == ControlStep.CtrlType.VacuumCtrl || ControlType == ControlStep.CtrlType.AdapterZKZ
                || ControlType == ControlStep.CtrlType.PressCharge || ControlType == ControlStep.CtrlType.PressTempCycle
                || ControlType == ControlStep.CtrlType.Temp || ControlType == ControlStep.CtrlType.AdapterWDKZ
                || ControlType == ControlStep.CtrlType.AdapterYLFB_WD || ControlType == ControlStep.CtrlType.ModeOpenClose
                || ControlType == ControlStep.CtrlType.GasVoc || ControlType == ControlStep.CtrlType.GasFlow
                || ControlType == ControlStep.CtrlType.OCV || ControlType == ControlStep.CtrlType.Humidity
                || ControlType == ControlStep.CtrlType.AdapterSD || ControlType == ControlStep.CtrlType.AdapterKG
                || ControlType == ControlStep.CtrlType.VacuumN2TriggerTest)
            {
                CtrlDisplayValue1 = true;
            }
            else
            {
                CtrlDisplayValue1 = false;
            }

            // The second value box is shown for exactly the two types whose RefreshCtrlTitleUnit
            // branch also sets ControlTitle2 and ControlUnit2. Other types leave the second title
            // and unit untouched, but the box is hidden for them.
            if (ControlType == ControlStep.CtrlType.AdapterYLFB_WD
                || ControlType == ControlStep.CtrlType.PressTempCycle)
            {
                CtrlDisplayValue2 = true;
            }
            else
            {
                CtrlDisplayValue2 = false;
            }

            if (ControlType == ControlStep.CtrlType.yqnr || ControlType == ControlStep.CtrlType.ChangeMode)
            {
                CtrlDisplaySwitch = true;
            }
            else
            {
                CtrlDisplaySwitch = false;
            }

            // These assignments depend on each other in order. CtrlDisplayVacuumStyle reads
            // CtrlDisplayVacuum, and CtrlDisplayTime reads CtrlDisplayVacuumStyle, so each must be
            // set before the one after it.
            CtrlDisplayVacuum = (ControlType == ControlStep.CtrlType.VacuumCtrl
                || ControlType == ControlStep.CtrlType.AdapterZKZ);
            CtrlDisplayThickness = ControlType == ControlStep.CtrlType.AdapterChange;
            CtrlDisplayOcvAcr = ControlType == ControlStep.CtrlType.OCV;
            CtrlDisplayBmsData = ControlType == ControlStep.CtrlType.BmsCtrlStep;
            CtrlDisplayEnvironment = ControlType == ControlStep.CtrlType.Environment;
            CtrlDisplayVacuumStyle = (CtrlDisplayVacuum && CtrlVacuumType == ControlStep.VacuumType.Cycle);
            CtrlDisplayTime = (CtrlDisplayVacuumStyle && CtrlVacuumStyle == ControlStep.VacuumStyle.Inflation);

            // Titles, units and the CAN text are refreshed after the flags on every display
            // refresh, so the shown boxes carry labels that match ControlType.
            RefreshCtrlTitleUnit();
            RefreshCtrlCanData();
        }

        private void RefreshCtrlTitleUnit()
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

            // Delay shares its branch with default, so any control type not listed below gets the
            // wait-time title, the time unit and integer input in the first box.
            switch (ControlType)
            {
                case ControlStep.CtrlType.Delay:
                default:
                    ControlTitle1 = Res.waitDelayTime;
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.Time));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Int;
                    break;

                case ControlStep.CtrlType.VacuumCtrl:
                case ControlStep.CtrlType.AdapterZKZ:
                    ControlTitle1 = Res.vacuumValue;
                    ControlUnit1 = ((sysUnit.GetUnitStr(Unit.type.Pa)));
                    CtrlOpenTimeUnit = (sysUnit.GetUnitStr(Unit.type.Time));
                    CtrlCloseTimeUnit = (sysUnit.GetUnitStr(Unit.type.Time));
                    // With the InAndOut vacuum type, only the vacuum value box becomes numeric.
                    // With any other vacuum type, the open and close time boxes become numeric
                    // only when the style is not Normal. Otherwise the input types are left as
                    // they were.
                    if (CtrlVacuumType == ControlStep.VacuumType.InAndOut)
                    {
                        txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Numeric;
                    }
                    else if (CtrlVacuumStyle != ControlStep.VacuumStyle.Normal)
                    {
                        txtBoxControlOpenTime.TextInputType = LimitTextBox.InputType.Numeric;
                        txtBoxControlCloseTime.TextInputType = LimitTextBox.InputType.Numeric;
                    }

                    break;

                case ControlStep.CtrlType.ModeOpenClose:
                case ControlStep.CtrlType.AdapterKG:
                    ControlTitle1 = Res.vacuumValue;
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.Pa));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Numeric;
                    break;

                case ControlStep.CtrlType.PressCharge:
                case ControlStep.CtrlType.AdapterYLFB:
                    ControlTitle1 = (Res.pressChange);
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.pressChangeKpa));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Numeric;
                    break;
                case ControlStep.CtrlType.OCV:
                    ControlTitle1 = (Res.maxTestCount);
                    ControlUnit1 = (string.Empty);
                    // The test count accepts positive integers only.
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.PositiveInt;
                    txtBoxControlValue1.Max = 65535;//最大为2个字节
                    break;

                case ControlStep.CtrlType.Humidity:
                case ControlStep.CtrlType.AdapterSD:
                    ControlTitle1 = Res.HumidityChange;
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.Humidity));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Numeric;
                    break;

                case ControlStep.CtrlType.Temp:
                case ControlStep.CtrlType.AdapterWDKZ:
                    ControlTitle1 = (Res.tempCtrl);
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.Temp));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Numeric;
                    break;

                case ControlStep.CtrlType.PressTempCycle:
                case ControlStep.CtrlType.AdapterYLFB_WD:
                    ControlTitle1 = (Res.pressChange);
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.pressChangeKpa));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.Numeric;

                    ControlTitle2 = (Res.tempCtrl);
                    ControlUnit2 = (sysUnit.GetUnitStr(Unit.type.Temp));
                    // The temperature box accepts signed decimals, unlike the pressure box above
                    // it, which uses Numeric input.
                    txtBoxControlValue2.TextInputType = LimitTextBox.InputType.SignedDecimal;
                    break;

                case ControlStep.CtrlType.GasVoc:
                    ControlTitle1 = ("VOC");
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.Voc));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.SignedDecimal;
                    break;

                case ControlStep.CtrlType.GasFlow:
                    ControlTitle1 = (Res.flow);
                    ControlUnit1 = (sysUnit.GetUnitStr(Unit.type.Flow));
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.SignedDecimal;
                    break;
                case ControlStep.CtrlType.VacuumN2TriggerTest:
                    ControlTitle1 = (Res.VacuumN2TriggerValue);
                    ControlUnit1 = string.Empty;
                    txtBoxControlValue1.TextInputType = LimitTextBox.InputType.SignedDecimal;
                    break;
            }
        }

        /// <summary>
        /// Clears the values and returns the vacuum settings to InAndOut/Normal before
        /// RefreshCtrlDisplay runs. This way the vacuum-style and time flags are derived from
        /// defaults and not from the previous type; for example, switching to VacuumCtrl starts
        /// with the style and time boxes hidden. BMS data is not reset here.
        /// </summary>
        private void OnCtrlTypeChanged()
        {
            ControlValue1 = string.Empty;
            ControlValue2 = string.Empty;

            CtrlVacuumType = ControlStep.VacuumType.InAndOut;
            CtrlVacuumStyle = ControlStep.VacuumStyle.Normal;
            CtrlOpenTime = string.Empty;
            CtrlCloseTime = string.Empty;

            CtrlOCV1 = CtrlOCV2 = false;

            RefreshCtrlDisplay();
        }

        private void CloneCtrlBmsParam(ControlStep controlStep)
        {
            try
            {
                // Both fields are replaced with fresh empty objects first. A null step therefore
                // leaves an empty list and a new SMBUS and not the previous step's data.
                _CtrlListDbc = new List<DBC>();
                _CtrlSmbus = new SMBUS();
                if (controlStep != null)
                {
                    // The list and SMBUS store the Clone results of the step's items and not the
                    // step's own objects. If an exception occurs partway through, it is only
                    // logged, and the list keeps the items added so far.
                    foreach (DBC item in controlStep.ListBinDbc)
                    {
                        _CtrlListDbc.Add(item.Clone());
                    }

                    _CtrlSmbus = controlStep.BinSmbus.Clone();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the display text and tooltip from the current _CtrlListDbc and _CtrlSmbus.
        /// </summary>
        private void RefreshCtrlCanData()
        {
            string sValue = ControlStep.GetBmsCtrlStepText(_CtrlListDbc, _CtrlSmbus);
            string sTip = ControlStep.GetBmsCtrlStepTip(_CtrlListDbc, _CtrlSmbus);
            // When there is no BMS text, the click-to-edit prompt is used as both the cell text
            // and the tooltip.
            if (string.IsNullOrWhiteSpace(sValue))
            {
                sValue = Res.CellClickEditData;
                sTip = sValue;
            }

            CtrlDisplayCanDataStr = sValue;
            CtrlDisplayCanDataStrTip = sTip;
        }

        private void EditCtrlDbcData()
        {
            try
            {
                WinBinData.ShowMode showMode = WinBinData.ShowMode.CtrlBinData;
                // In read-only mode the dialog opens in redisplay mode with editing disabled.
                if (IsReadOnly)
                {
                    showMode = WinBinData.ShowMode.CtrlRedisplay;
                }

                // The dialog takes two separate lists, split by sendType. CAN and CAN_FD go to the
                // CAN list; C485 and Rs485Bin go to the RS485 list. An item of any other sendType
                // is in neither list.
                List<DBC> listCan = _CtrlListDbc.FindAll(p => p.sendType == DBC.Type.CAN || p.sendType == DBC.Type.CAN_FD);
                List<DBC> list485 = _CtrlListDbc.FindAll(p => p.sendType == DBC.Type.C485 || p.sendType == DBC.Type.Rs485Bin);

                WinBinData win = new WinBinData
                {
                    BinEditType = WinBinData.EditType.All,
                    ShowType = showMode,
                    EnableEdit = !IsReadOnly,
                    CtrlJump = CtrlJumpType, //跳转暂存
                    ListCanDbc = listCan,
                    ListRs485 = list485,
                    BinSmbus = _CtrlSmbus,
                    DicCount = new Dictionary<Steps.NetCommItem.Type, int>()
                    {
                        { Steps.NetCommItem.Type.CAN, (int)RuntimeData.SysConfig.sysSet.CanDbcCount },
                        { Steps.NetCommItem.Type.RS485, (int)RuntimeData.SysConfig.sysSet.Rs485Count }
                    }
                };

                if (win.ShowDialog() == true)
                {
                    // On OK, the field is rebuilt as the dialog's CAN list with its RS485 list
                    // appended, so the CAN entries come first. Cancel leaves the list, the SMBUS
                    // and the jump type unchanged.
                    _CtrlListDbc.Clear();
                    _CtrlListDbc = win.ListCanDbc;
                    _CtrlListDbc.AddRange(win.ListRs485);

                    _CtrlSmbus = win.BinSmbus;
                    CtrlJumpType = win.CtrlJump;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the unit choices for the selected mode while trying to keep the same position
        /// in the list. Current mode (SimModes[0]) offers uA and mA; any other mode offers uW, mW
        /// and W.
        /// </summary>
        private void OnSelectSimModeChanged()
        {
            int curSelectIndex = 0;
            // The index stays 0 when there was no list or no selection.
            if (SimValueUnits?.Count > 0 && SelectSimValueUnit != null)
            {
                curSelectIndex = SimValueUnits.IndexOf(SelectSimValueUnit);
            }

            SimValueUnits = new List<string>();
            if (SelectSimMode == SimModes[0])
            {
                SimValueUnits.Add(Unit.GetUnit(Unit.UnitIndex.uA));
                SimValueUnits.Add(Unit.GetUnit(Unit.UnitIndex.mA));
                SimStrValueUnit = string.Format("{0}", Res.currUnit);
                SimStrValueCol = string.Format("{0}", Res.CurrCol);
            }
            else
            {
                SimValueUnits.Add(Unit.GetUnit(Unit.UnitIndex.uW));
                SimValueUnits.Add(Unit.GetUnit(Unit.UnitIndex.mW));
                SimValueUnits.Add(Unit.GetUnit(Unit.UnitIndex.W));
                SimStrValueUnit = string.Format("{0}", Res.powUnit);
                SimStrValueCol = string.Format("{0}", Res.PowCol);
            }

            // IndexOf returns -1 when the old unit is not in the old list. In that case the
            // default index from BTSStatus.GetSimDefaultValueUnit is used.
            if (curSelectIndex < 0)
            {
                curSelectIndex = BTSStatus.GetSimDefaultValueUnit();
            }

            // An index past the new list is clamped to its last entry. For example, switching from
            // W (index 2) in power mode to current mode gives index 1, which is mA. mW at index 1
            // simply maps to mA at index 1.
            if (curSelectIndex >= SimValueUnits.Count && SimValueUnits.Count > 1)
            {
                curSelectIndex = SimValueUnits.Count - 1;
            }

            SelectSimValueUnit = SimValueUnits[curSelectIndex];
        }

        private void OnSimPathChanged()
        {
            if (!IsReadOnly)
            {
                // The extension is lowercased, so ".XLSX" also enables column entry. In read-only
                // mode SimEnableCol is left unchanged.
                string extension = Path.GetExtension(SimPath).ToLower();
                if (extension == ".xls" || extension == ".xlsx")
                {
                    SimEnableCol = true;
                }
                else
                {
                    SimEnableCol = false;
                }
            }
        }

        /// <summary>
        /// Fills the bound simulation fields from CurrentStep.SimStepParam. If the step has no
        /// simulation parameters, nothing changes.
        /// </summary>
        private void SetSimParam()
        {
            if (CurrentStep.SimStepParam == null)
            {
                return;
            }

            SimStartRow = (CurrentStep.SimStepParam.StartRow.ToString());
            SimEndRow = (CurrentStep.SimStepParam.EndRow.ToString());
            SimMult = (CurrentStep.SimStepParam.SimMult.ToString());
            SimSheet = (CurrentStep.SimStepParam.SimSheet.ToString());

            SelectSimMode = (CurrentStep.SimStepParam.SimModeStr);
            SelectSimTimeUnit = (Unit.GetUnit(CurrentStep.SimStepParam.TimeUnit));
            SelectSimValueUnit = (Unit.GetUnit(CurrentStep.SimStepParam.ValueUnit));
            SimValueCol = (SimFile.ExcelColToName(CurrentStep.SimStepParam.ValueCol));
            SimTimeCol = (SimFile.ExcelColToName(CurrentStep.SimStepParam.TimeCol));

            // The stored time mode and resource type are used as list indexes. A value outside the
            // list falls back to the first entry.
            SelectSimTimeMode = (int)CurrentStep.SimStepParam.TimeTypee >= 0 && (int)CurrentStep.SimStepParam.TimeTypee < SimTimeModes.Count
                ? SimTimeModes[(int)CurrentStep.SimStepParam.TimeTypee] : SimTimeModes.First();

            SelectSimResourceType = (int)CurrentStep.SimStepParam.ResourceTypee >= 0 && (int)CurrentStep.SimStepParam.ResourceTypee < SimResourceTypes.Count
                ? SimResourceTypes[(int)CurrentStep.SimStepParam.ResourceTypee] : SimResourceTypes.First();

            SimOldPath = (CurrentStep.SimStepParam.OldSimPath);

            // With the SELF resource type, the data points are stored in the step itself. Any
            // other type reloads them from SimPath through LoadSimFile.
            if (CurrentStep.SimStepParam.ResourceTypee == SimStepParam.ResourceType.SELF)
            {
                double dSumTime = 0;
                _simListData = CurrentStep.SimStepParam.ListSimData;

                // Stored times are absolute. The grid text goes through SimSegmentTime with the
                // previous item's time, so SelectSimTimeMode must already be set before this loop.
                // The curve list keeps the absolute times. For example, stored times 2, 5, 9 show
                // as 2, 3, 4 when SimTimeModes[1] is selected.
                foreach (SimDataItem item in _simListData)
                {
                    SimDataItemStr simStr = new SimDataItemStr();
                    SimDataItem simData = new SimDataItem();

                    simStr.TimeData = (SimSegmentTime(dSumTime, item.TimeData));
                    simStr.ValueData = item.ValueData.ToString();

                    simData.TimeData = item.TimeData;
                    simData.ValueData = item.ValueData;

                    _simListDataStr.Add(simStr);

                    _simListAddData.Add(simData);

                    dSumTime = item.TimeData;
                }

                RefreshSimListData();

                using (new FuncTime("UpdateCurve", 10, false))
                {
                    UpdateSimCurve();
                }
            }
            else
            {
                SimPath = (CurrentStep.SimStepParam.SimPath);
                LoadSimFile();
            }
        }

        /// <summary>
        /// Returns the time text for one grid row. In SimTimeModes[1] mode it is the gap since the
        /// previous point; for example, 9 after 5 gives "4". Any other mode returns the absolute
        /// time unchanged.
        /// </summary>
        private string SimSegmentTime(double dLastData, double dTimeData)
        {
            if (SelectSimTimeMode == SimTimeModes[1])
            {
                return (dTimeData - dLastData).ToString();
            }
            else
            {
                return dTimeData.ToString();
            }
        }

        private void RefreshSimListData()
        {
            // Grid rows get a 1-based Index in list order.
            long lIndex = 0;
            List<SimItem> list = new List<SimItem>();
            foreach (var item in _simListDataStr)
            {
                lIndex++;
                list.Add(new SimItem() { Index = lIndex, SimDataStr = item });
            }

            // The grid collection is replaced with a new one and not edited in place.
            SimDataList = new ObservableCollection<SimItem>(list);
        }

        private void UpdateSimCurve()
        {
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;

            ChartValues<Tuple<double, double>> values = new ChartValues<Tuple<double, double>>();

            // The chart points pair each absolute time with its value, so the curve always uses
            // cumulative time whatever time mode is selected.
            for (int i = 0; i <= _simListAddData.Count - 1; i++)
            {
                values.Add(new Tuple<double, double>(_simListAddData[i].TimeData, _simListAddData[i].ValueData));
            }

            SimPoints = values;
        }

        /// <summary>
        /// bSelSim ignores the row fields and reads from row 1 up to the 100000000-row limit. After
        /// loading, it writes the row range the loader reported back into the fields.
        /// </summary>
        private void LoadSimFile(bool bSelSim = false)
        {
            try
            {
                int nSheet = 1;
                int nStart = 1;
                int nEnd = 100000000; //最大一亿行

                if (!bSelSim)
                {
                    // int.TryParse writes 0 to its out variable on failure, so a non-numeric row
                    // field gives 0 and not the default above.
                    int.TryParse(SimStartRow, out nStart);
                    int.TryParse(SimEndRow, out nEnd);
                }

                string extension = Path.GetExtension(SimPath).ToLower();
                if (extension == ".xls" || extension == ".xlsx")
                {
                    // Column letters are converted to indexes. An index outside 0–255 resets to
                    // column 0 for time and column 1 for value.
                    int nTimeCol = SimFile.ExcelColToIndex(SimTimeCol.ToUpper());
                    if (nTimeCol < 0 || nTimeCol > 255)
                    {
                        nTimeCol = 0;
                    }

                    int nValueCol = SimFile.ExcelColToIndex(SimValueCol.ToUpper());
                    if (nValueCol < 0 || nValueCol > 255)
                    {
                        nValueCol = 1;
                    }

                    nSheet = 1;
                    // Sheet 1 is the default, but a non-numeric SimSheet still becomes 0 through
                    // TryParse.
                    int.TryParse(SimSheet, out nSheet);
                    SimStepParam.type type = SimStepParam.type.invalid;
                    using (new FuncTime("LoadExcelSimFile", 10, false))
                    {
                        // The loader takes the rows, the columns and the type by ref. When it
                        // reports a valid type, its row range and columns replace the user's
                        // fields. The multiplier then resets to 1, the time unit to seconds, and
                        // the mode and value unit follow the type: current with mA, otherwise
                        // power with mW.
                        _simListDataStr = SimFile.LoadExcelSimFile(SimPath, nSheet, ref nStart, ref nEnd, ref nTimeCol, ref nValueCol, ref type);
                    }
                    if (type != SimStepParam.type.invalid)
                    {
                        SimStartRow = nStart.ToString();
                        SimEndRow = nEnd.ToString();
                        SimTimeCol = SimFile.ExcelColToName(nTimeCol);
                        SimValueCol = SimFile.ExcelColToName(nValueCol);
                        SimMult = "1";
                        SelectSimTimeUnit = Unit.GetUnit(Unit.UnitIndex.s);
                        if (type == SimStepParam.type.SimulationCurt)
                        {
                            SelectSimMode = Res.curr;
                            SelectSimValueUnit = Unit.GetUnit(Unit.UnitIndex.mA);
                        }
                        else
                        {
                            SelectSimMode = Res.pow;
                            SelectSimValueUnit = Unit.GetUnit(Unit.UnitIndex.mW);
                        }
                    }
                }
                else
                {
                    using (new FuncTime("LoadTxtSimFile", 10, false))
                    {
                        // Text files use only the start row and the end row; the end row is passed
                        // by ref. Sheet and column settings do not apply to them.
                        _simListDataStr = (SimFile.LoadTxtSimFile(SimPath, nStart, ref nEnd));
                    }
                }


                // A row is parsed only when both its time and its value are non-blank. Text that
                // fails to parse becomes 0, because TryParse writes 0 on failure.
                _simListData.Clear();
                foreach (var strData in _simListDataStr)
                {
                    if (!string.IsNullOrWhiteSpace(strData.TimeData) && !string.IsNullOrWhiteSpace(strData.ValueData))
                    {
                        SimDataItem newData = new SimDataItem();
                        double dValue = 0;
                        double.TryParse(strData.TimeData, out dValue);
                        newData.TimeData = dValue;
                        double.TryParse(strData.ValueData, out dValue);
                        newData.ValueData = dValue;
                        _simListData.Add(newData);
                    }
                }

                // Order matters here. SimAddtime must run after _simListData is rebuilt and before
                // UpdateSimCurve, because the curve reads _simListAddData.
                SimAddtime();
                RefreshSimListData();

                using (new FuncTime("UpdateCurve", 10, false))
                {
                    UpdateSimCurve();
                }

                if (bSelSim)
                {
                    SimStartRow = nStart.ToString();
                    SimEndRow = nEnd.ToString();
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, which can leave the lists and fields partly updated.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the absolute-time list used by the curve from _simListData.
        /// </summary>
        private void SimAddtime()
        {
            _simListAddData.Clear();

            // In SimTimeModes[1] mode, the file times are gaps and are turned into running sums.
            // For example, 2, 3, 4 become 2, 5, 9. In other modes the same items are added as they
            // are.
            if (SelectSimTimeMode == SimTimeModes[1])
            {
                double dSum = 0;

                foreach (SimDataItem item in _simListData)
                {
                    SimDataItem newData = new SimDataItem();
                    dSum += item.TimeData;

                    newData.TimeData = dSum;
                    newData.ValueData = item.ValueData;

                    _simListAddData.Add(newData);
                }
            }
            else
            {
                _simListAddData.AddRange(_simListData);
            }
        }
    }
}
