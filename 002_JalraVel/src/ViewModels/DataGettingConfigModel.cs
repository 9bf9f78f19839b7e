/*
 * Edits the data export and cycle-mode settings: Init copies the flags from sysSet and the cycle
 * settings from SysDA into bindable properties, and SaveToSystemSetting writes them back. The
 * start step and step range are held as text so they can bind to text boxes, and they are parsed
 * only on save. The custom report command, by contrast, writes straight into RuntimeData.SysConfig
 * when its dialog is confirmed.
 */
using Common;
using Infrastructure.Core;
using System;
using System.ComponentModel;
using System.Windows.Input;
using JalraVel.Views;
using WpfCommon;
using WpfControl.Utils;

namespace JalraVel.ViewModels
{
    public class DataGettingConfigModel : ConfigModelBase, INotifyPropertyChanged
    {

        bool isExportAux;

        bool isMergeMainAux;

        bool renameIfNdaExist;

        /// <summary>
        /// Integer form of the Common.Nda.Curve.CycleMode enum, cast in one direction by Init and
        /// back by SaveToSystemSetting.
        /// </summary>
        int cycleMode;

        string stepStart;

        string stepCount;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsExportAux { get => isExportAux; set { if (isExportAux == value) return; isExportAux = value; OnPropertyChanged(nameof(IsExportAux)); } }

        public bool IsMergeMainAux { get => isMergeMainAux; set { if (isMergeMainAux == value) return; isMergeMainAux = value; OnPropertyChanged(nameof(IsMergeMainAux)); } }

        public bool RenameIfNdaExist { get => renameIfNdaExist; set { if (renameIfNdaExist == value) return; renameIfNdaExist = value; OnPropertyChanged(nameof(RenameIfNdaExist)); } }

        public int CycleMode { get => cycleMode; set { if (cycleMode == value) return; cycleMode = value; OnPropertyChanged(nameof(CycleMode)); } }

        /// <summary>
        /// The comparison is ordinal, so "5" and " 5" count as different values and each raises a
        /// change.
        /// </summary>
        public string StepStart { get => stepStart; set { if (string.Equals(stepStart, value, StringComparison.Ordinal)) return; stepStart = value; OnPropertyChanged(nameof(StepStart)); } }

        public string StepCount { get => stepCount; set { if (string.Equals(stepCount, value, StringComparison.Ordinal)) return; stepCount = value; OnPropertyChanged(nameof(StepCount)); } }

        /// <summary>
        /// Opens the custom report editor as a modal dialog on the stored report. Only a true
        /// dialog result copies win.ReportParam back, so Cancel or closing the window leaves the
        /// stored report unchanged.
        /// </summary>
        public ICommand EditCustomReportFormsCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    var win = new WinExportCustomViewModel(RuntimeData.SysConfig.SysDA.CustomReport, WinStartType.EidtParam, null, true);
                    var displayWin = new WinExportCustom
                    {
                        DataContext = win
                    };
                    bool? showdialog = displayWin.ShowDialog();
                    if (showdialog == true)//确定修改
                    {
                        RuntimeData.SysConfig.SysDA.CustomReport = win.ReportParam;
                    }
                });
            }
        }

        public DataGettingConfigModel()
        {
            Init(RuntimeData.SysConfig);
        }

        public override void Init(SysConfigParam sysConfig)
        {
            var sysSet = sysConfig.sysSet;
            var sysDa = sysConfig.SysDA;
            IsExportAux = sysSet.IsExportAux;
            IsMergeMainAux = sysSet.IsMergeMainAux;
            RenameIfNdaExist = sysSet.RenameIfNdaExist;
            CycleMode = (int)sysDa.CycleMode.CycleMode;
            StepStart = sysDa.CycleMode.CycleModeStartStep.ToString();
            StepCount = sysDa.CycleMode.CycleModeStepRange.ToString();
        }

        /// <summary>
        /// Blank step text keeps the stored step values. Both texts are parsed before any field is
        /// assigned, so text that int.Parse rejects, such as "abc" (FormatException) or a number
        /// beyond the int range (OverflowException), throws while sysSet and SysDA are still
        /// unchanged.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            var sysSet = sysConfig.sysSet;
            var sysDa = sysConfig.SysDA;
            int? startStep = string.IsNullOrWhiteSpace(StepStart) ? (int?)null : int.Parse(StepStart);
            int? stepRange = string.IsNullOrWhiteSpace(StepCount) ? (int?)null : int.Parse(StepCount);
            sysSet.IsExportAux = IsExportAux;
            sysSet.IsMergeMainAux = IsMergeMainAux;
            sysSet.RenameIfNdaExist = RenameIfNdaExist;
            // Reverses the enum-to-int cast done in Init.
            sysDa.CycleMode.CycleMode = (Common.Nda.Curve.CycleMode)CycleMode;
            // Uses the same blank test as startStep above, so .Value is read only when the parse
            // produced a number.
            if (!string.IsNullOrWhiteSpace(StepStart))
            {
                sysDa.CycleMode.CycleModeStartStep = startStep.Value;
            }
            if (!string.IsNullOrWhiteSpace(StepCount))
            {
                sysDa.CycleMode.CycleModeStepRange = stepRange.Value;
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
