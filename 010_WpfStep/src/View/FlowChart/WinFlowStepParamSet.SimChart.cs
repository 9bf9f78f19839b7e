using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WpfStep.View.FlowChart;
using Common;
using Infrastructure.Core;
using LiveCharts;
using Microsoft.Win32;
using WpfControl.Controls;
using WpfControl.Utils;
using WpfStep.Helpers;
using System.Runtime.CompilerServices;
using PropertyChanged;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;

namespace WpfStep.View.FlowChart {
    /// <summary>
    /// WinFlowStepParamSet.xaml 的交互逻辑
    /// </summary>
    public partial class WinFlowStepParamSet : WindowPopup, INotifyPropertyChanged {
        private void ButtonSetSim_Click(object sender, RoutedEventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.txt,*.xls,*.xlsx|*txt;*xls;*xlsx|*.txt|*txt|*.xls|*xls|*.xlsx|*xlsx";
            dlg.Title = Common.Resource.Resource.loadSim;
            string dir = IniFile.ReadDocuments(@"BTS.ini", @"DefaultDir", "Sim", string.Empty, 1024);
            if (!string.IsNullOrWhiteSpace(dir) && Directory.Exists(dir)) {
                dlg.InitialDirectory = dir;
            }
            if (dlg.ShowDialog(this) == true) {
                IniFile.WriteDocuments(@"BTS.ini", @"DefaultDir", "Sim", Path.GetDirectoryName(dlg.FileName));
                SimPath = dlg.FileName;
                SimOldPath = string.Empty;
                LoadSimFile(true);
            }
        }

        private void MenuItem_SimRefresh_Click(object sender, RoutedEventArgs e) {
            LoadSimFile(false);
        }

        private void MenuItem_SimExport_Click(object sender, RoutedEventArgs e) {
            try {
                SaveFileDialog dlg = new SaveFileDialog();//新建保存文件窗口  
                string dir = IniFile.ReadDocuments(@"BTS.ini", @"DefaultDir", "SimExport", string.Empty, 1024);
                if (!string.IsNullOrWhiteSpace(dir) && Directory.Exists(dir)) {
                    dlg.InitialDirectory = dir;
                }

                dlg.Filter = "xlsx|*.xlsx";
                if (dlg.ShowDialog() != true) {
                    return;
                }

                IniFile.WriteDocuments(@"BTS.ini", @"DefaultDir", "SimExport", Path.GetDirectoryName(dlg.FileName));

                if (ValueValidate.IsFileUsed(dlg.FileName)) {
                    MessageBoxEx.ShowError(Common.Resource.Resource.fileIsUsed, Common.Resource.Resource.error);
                    return;
                }

                using (XlsxStreamWriter writer = new XlsxStreamWriter(dlg.FileName)) {
                    XlsxStreamWriter.UseSheet sheet = writer.OpenSheet("sheet1");
                    sheet.SetColumnWidth(1, 10.0);
                    sheet.SetColumnWidth(2, 10.0);
                    for (int j = 0; j < _simListDataStr.Count; j++) {
                        sheet[1 + j, 1].ValueNumeric = Double.Parse(this._simListDataStr[j].TimeData);
                        sheet[1 + j, 2].ValueNumeric = Double.Parse(this._simListDataStr[j].ValueData);
                    }

                    writer.Save();
                }
            } catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler propertyChangedEventHandler = this.aps;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.aps, value2, propertyChangedEventHandler2);
                } while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            remove {
                PropertyChangedEventHandler propertyChangedEventHandler = this.aps;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.aps, value2, propertyChangedEventHandler2);
                } while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }

        [GeneratedCode("PropertyChanged.Fody", "3.4.0.0"), DebuggerNonUserCode]
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs) {
            PropertyChangedEventHandler propertyChangedEventHandler = aps;
            if (propertyChangedEventHandler != null) {
                propertyChangedEventHandler(this, eventArgs);
            }
        }

        #region Sim图
        private void SimCurve_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            try {
                menuItemSimRefresh.IsEnabled = true;
                menuItemSimRefresh.ToolTip = null;
                if (string.IsNullOrWhiteSpace(SimPath)) {
                    menuItemSimRefresh.IsEnabled = false;
                    menuItemSimRefresh.ToolTip = Common.Resource.Resource.SimPathEmpty;
                }
            } catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        private void txtSimSheet_TextChanged(object sender, TextChangedEventArgs e) {
            LoadSimFile(true);
        }

        private void CtrlBmsButton_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            EditCtrlDbcData();
            RefreshCtrlCanData();
        }

        //切换工步
        public ICommand SwitchStepCmd {
            get {
                return new RelayCommand<string>((type) => {
                    if (!Apply()) {
                        return;
                    }

                    //获取当前工步
                    if (type == "start") {
                        if (StepItemList.Count > 0) {
                            CurrentStep = StepItemList.Where(item => !item.IsIfItem).First();
                        }
                    } else if (type == "end") {
                        if (StepItemList.Count > 0) {
                            CurrentStep = StepItemList.Where(item => !item.IsIfItem).Last();
                        }
                    } else if (type == "prev") {
                        if (StepItemList.Count > 0) {
                            int index = 0;
                            if (SelectedStepList.Count == 0) {
                                index = StepItemList.IndexOf(CurrentStep) - 1;
                            } else {
                                var firstStep = SelectedStepList.OrderBy(step => step.Index).First();
                                index = StepItemList.IndexOf(firstStep) - 1;
                            }
                            while (index >= 0) {
                                if (StepItemList[index].IsIfItem) {
                                    index--;
                                } else {
                                    CurrentStep = StepItemList[index];
                                    break;
                                }
                            }
                        }
                    } else if (type == "next") {
                        if (StepItemList.Count > 0) {
                            int index = 0;
                            if (SelectedStepList.Count == 0) {
                                index = StepItemList.IndexOf(CurrentStep) + 1;
                            } else {
                                var lastStep = SelectedStepList.OrderByDescending(step => step.Index).First();
                                index = StepItemList.IndexOf(lastStep) + 1;
                            }
                            while (index < StepItemList.Count) {
                                if (StepItemList[index].IsIfItem) {
                                    index++;
                                } else {
                                    CurrentStep = StepItemList[index];
                                    break;
                                }
                            }
                        }
                    }

                    StepItemList.ForEach(item => item.IsSelected = false);
                    CurrentStep.IsSelected = true;
                    SelectedStepList = new List<StepItemModel>();

                    RefreshDisplay();
                });
            }
        }

        /// <summary>
        /// 打开电流电压表达式设置界面:20,21
        /// </summary>
        public ICommand ExpressionClickCmd {
            get {
                return new RelayCommand<Common.SysStepLimit.type>((param) => {
                    WinExpressionSetting dlg = new WinExpressionSetting();
                    dlg.Owner = this;
                    dlg.IsSetView = false;
                    dlg.IsSetByGlobal = false;
                    if (param == Common.SysStepLimit.type.CurrExpression && CurrentStep.LimitCurrExpression != null) {
                        dlg.ExpressionName = CurrentStep.LimitCurrExpression.ExpressionName;
                        dlg.Expression = CurrentStep.LimitCurrExpression.Expression;
                    }
                    else if (param == Common.SysStepLimit.type.VoltExpression && CurrentStep.LimitVoltExpression != null) {
                        dlg.ExpressionName = CurrentStep.LimitVoltExpression.ExpressionName;
                        dlg.Expression = CurrentStep.LimitVoltExpression.Expression;
                    }
                    if (dlg.ShowDialog().GetValueOrDefault()) {
                        if (param == Common.SysStepLimit.type.CurrExpression) {
                            CurrentStep.LimitCurrExpression = new ConditionStep() {
                                ConditionType = ConditionStep.type.Expression,
                                ExpressionName = dlg.ExpressionName,
                                Expression = dlg.Expression
                            };
                        }
                        else if (param == Common.SysStepLimit.type.VoltExpression) {
                            CurrentStep.LimitVoltExpression = new ConditionStep() {
                                ConditionType = ConditionStep.type.Expression,
                                ExpressionName = dlg.ExpressionName,
                                Expression = dlg.Expression
                            };
                        }
                    }

                });
            }
        }
    }
}
