/*
 * Fills the display state of a step parameter popup for simulation and for the charge/discharge
 * limits. RefreshDisplaySim sets how chart points map to axes and builds four option lists: time
 * unit, mode, linkage and time mode. It picks each default from a stored index, falling back to
 * the first entry when that index is out of range, then calls SetSimParam. RefreshChgDchg reads
 * the three parameter types of CurrentStep to set their unit labels and to decide which of them
 * show an expression field.
 */
using Common;
using Common.Resource;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WpfCommon.Models.Step;
using WpfControl.Controls;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// WinFlowStepParamSet.xaml 的交互逻辑
    /// </summary>
    public partial class WinFlowStepParamSet : WindowPopup, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 刷新仿真显示参数
        /// </summary>
        private void RefreshDisplaySim()
        {
            // Item1 is plotted as X and Item2 as Y, so the series can take plain tuples of
            // doubles.
            SimLineSeries.Configuration = Mappers.Xy<Tuple<double, double>>()
                .X(point => point.Item1)
                .Y(point=>point.Item2);

            // The standard "N" format adds group separators and the culture's default decimals,
            // for example 1234.5 becomes "1,234.50" under en-US.
            SimFormatter = value => value.ToString("N");
            SimTimeUnits = new List<string>();
            SimTimeUnits.Add(Unit.GetUnit(Unit.UnitIndex.Second)); //秒
            SimTimeUnits.Add(Unit.GetUnit(Unit.UnitIndex.min)); //分钟
            // The stored value is a position in the list just built: 0 gives seconds and 1 gives
            // minutes, while -1 or 5 fails the range check and falls back to seconds.
            int tmpInt = Common.BTSStatus.GetSimDefaultTimeUnit();
            if (tmpInt >= 0 && tmpInt < SimTimeUnits.Count)
            {
                SelectSimTimeUnit = SimTimeUnits[tmpInt];
            }
            else
            {
                SelectSimTimeUnit = SimTimeUnits.First();
            }
            //仿真模式
            SimModes = new List<string>();
            // The order of these Add calls fixes what each stored default index means, so
            // reordering them changes which entry is preselected.
            SimModes.Add(Common.Resource.Resource.curr);
            SimModes.Add(Common.Resource.Resource.pow);
            tmpInt = Common.BTSStatus.GetSimDefaultMode();
            if (tmpInt >= 0 && tmpInt < SimModes.Count)
            {
                SelectSimMode = SimModes[tmpInt];
            }
            else
            {
                SelectSimMode = SimModes.First();
            }
            //仿真联动
            SimResourceTypes = new List<string>();
            SimResourceTypes.Add(Common.Resource.Resource.LetIntoStep);
            SimResourceTypes.Add(Common.Resource.Resource.LinkWhenLoad);
            tmpInt = Common.BTSStatus.GetSimDefaultLinkMode();
            if (tmpInt >= 0 && tmpInt < SimResourceTypes.Count)
            {
                SelectSimResourceType = SimResourceTypes[tmpInt];
            }
            else
            {
                SelectSimResourceType = SimResourceTypes.First();
            }

            SimTimeModes = new List<string>();
            SimTimeModes.Add(Common.Resource.Resource.AddUpMode);
            SimTimeModes.Add(Common.Resource.Resource.Segment);
            tmpInt = Common.BTSStatus.GetSimDefaultTimeMode();
            if (tmpInt >= 0 && tmpInt < SimTimeModes.Count)
            {
                SelectSimTimeMode = SimTimeModes[tmpInt];
            }
            else
            {
                SelectSimTimeMode = SimTimeModes.First();
            }
            // Called only after all four selections are assigned, so it sees the final defaults.
            SetSimParam();
        }

        /// <summary>
        /// Dereferences CurrentStep throughout, so a step must be assigned before this runs.
        /// </summary>
        private void RefreshChgDchg()
        {
            // A rate (C) limit has no entry in the unit table, so it gets the fixed "C" label.
            if (CurrentStep.StepParamType1== SysStepLimit.type.LimitRate)
            {
                ChgDchgUnit1 = "C";
            }
            else
            {
                // Other types map to a unit through SysStepLimit and are shown with the configured
                // unit string.
                Unit.type unit1 = SysStepLimit.UnitType(CurrentStep.StepParamType1);
                ChgDchgUnit1 = WpfCommon.RuntimeData.SysConfig.SysUnit.GetUnitStr(unit1);
            }
            Unit.type unit2 = SysStepLimit.UnitType(CurrentStep.StepParamType2);
            ChgDchgUnit2 = WpfCommon.RuntimeData.SysConfig.SysUnit.GetUnitStr(unit2);
            Unit.type unit3 = SysStepLimit.UnitType(CurrentStep.StepParamType3);
            ChgDchgUnit3 = WpfCommon.RuntimeData.SysConfig.SysUnit.GetUnitStr(unit3);

            // Parameter 1 shows an expression field for both a current expression and a power
            // limit, while parameters 2 and 3 show one only for a power limit.
            if (CurrentStep.StepParamType1 == SysStepLimit.type.CurrExpression || CurrentStep.StepParamType1 == SysStepLimit.type.PowerLimit)
            {
                IsShowChgDchgExpression1 = true;
            }
            else
            {
                IsShowChgDchgExpression1 = false;
            }

            if (CurrentStep.StepParamType2 == SysStepLimit.type.PowerLimit)
            {
                IsShowChgDchgExpression2 = true;
            }
            else
            {
                IsShowChgDchgExpression2 = false;
            }

            if (CurrentStep.StepParamType3 == SysStepLimit.type.PowerLimit)
            {
                IsShowChgDchgExpression3 = true;
            }
            else
            {
                IsShowChgDchgExpression3 = false;
            }
        }
    }
}
