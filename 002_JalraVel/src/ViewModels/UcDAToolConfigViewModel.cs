/*
 * Backs a data-acquisition display settings page by copying values out of a Common.SysConfigParam
 * into bindable properties and writing the user's edits back into the same object. Init runs from
 * the constructor against the runtime system config and fills three groups of checkable axis lists
 * (cycle, step and record), each split over three columns, plus the font choices, the cycle count
 * and the log flags. SaveToSystemSetting reverses this, gathering checked axes column by column
 * and rebuilding the display font. SelectAll and RestoreDefault work on whichever group
 * DataSetSelect names, and RefreshDisplay rebuilds only the axis lists from the runtime config.
 */
using Infrastructure.Core;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using WpfCommon.Models.Config;

namespace JalraVel.ViewModels
{
    /// <summary>
    /// 数据采集配置
    /// </summary>
    public class UcDAToolConfigViewModel : ConfigModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds a fully populated view model at construction, so every collection and selection
        /// exists before a view binds to it.
        /// </summary>
        public UcDAToolConfigViewModel()
        {
            // Loads from the shared runtime config rather than a passed-in one, so a new instance
            // always reflects the current global settings.
            Init(WpfCommon.RuntimeData.SysConfig);
        }

        #region 属性
        /// <summary>
        /// 循环显示的采集参数 数据集1
        /// </summary>
        public ObservableCollection<DataAxisModel> CycleDataAxisList1 { get; set; }

        /// <summary>
        /// 循环显示的采集参数 数据集2
        /// </summary>
        public ObservableCollection<DataAxisModel> CycleDataAxisList2 { get; set; }

        /// <summary>
        /// 循环显示的采集参数 数据集3
        /// </summary>
        public ObservableCollection<DataAxisModel> CycleDataAxisList3 { get; set; }

        /// <summary>
        /// 工步显示的采集参数 数据集1
        /// </summary>
        public ObservableCollection<DataAxisModel> StepDataAxisList1 { get; set; }


        /// <summary>
        /// 工步显示的采集参数 数据集2
        /// </summary>
        public ObservableCollection<DataAxisModel> StepDataAxisList2 { get; set; }

        /// <summary>
        /// 工步显示的采集参数 数据集3
        /// </summary>
        public ObservableCollection<DataAxisModel> StepDataAxisList3 { get; set; }

        /// <summary>
        /// 记录显示的采集参数 数据集1
        /// </summary>
        public ObservableCollection<DataAxisModel> RecordDataAxisList1 { get; set; }

        /// <summary>
        /// 记录显示的采集参数 数据集2
        /// </summary>
        public ObservableCollection<DataAxisModel> RecordDataAxisList2 { get; set; }

        /// <summary>
        /// 记录显示的采集参数 数据集3
        /// </summary>
        public ObservableCollection<DataAxisModel> RecordDataAxisList3 { get; set; }

        /// <summary>
        /// 画笔 - 循环
        /// </summary>
        public SolidColorBrush CycleBrush   { get; set; }

        /// <summary>
        /// 画笔 - 工步
        /// </summary>
        public SolidColorBrush StepBrush   { get; set; }

        /// <summary>
        /// 画笔 - 记录
        /// </summary>
        public SolidColorBrush RecordBrush   { get; set; }

        /// <summary>
        /// 是否更新表头画笔
        /// </summary>
        public bool IsUpdateHeadBrush { get; set; }

        /// <summary>
        /// 字体字符串
        /// </summary>
        public List<FontFamily> FontFamilys { get; set; }

        /// <summary>
        /// 选择字体
        /// </summary>
        public FontFamily SelectFont { get; set; }

        /// <summary>
        /// 字体样式
        /// </summary>
        public List<System.Drawing.FontStyle> FontStyleList { get; set; }

        /// <summary>
        /// 选择字体样式
        /// </summary>
        public System.Drawing.FontStyle SelectFontStyle { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public List<float> FontSizeList { get; set; }

        /// <summary>
        /// 选择字体大小
        /// </summary>
        public float SelectFontSize { get; set; }

        /// <summary>
        /// 是否显示全部循环总数
        /// </summary>
        public bool IsAllDisplayCycleCount { get; set; }

        /// <summary>
        /// 显示循环总数
        /// </summary>
        public string DisplayCycleCount { get; set; } = "20";

        /// <summary>
        /// 能量数据积分
        /// </summary>
        public bool EnableCapAccumulation { get; set; }

        /// <summary>
        /// 数据集选择
        /// </summary>
        public int DataSetSelect { get; set; }

        /// <summary>
        /// 显示记录日志
        /// </summary>
        public bool IsDisplayRecordLog { get; set; }

        /// <summary>
        /// 显示提示日志
        /// </summary>
        public bool IsDisplayTipLog { get; set; }

        /// <summary>
        /// 显示事件日志
        /// </summary>
        public bool IsDisplayWarningLog { get; set; }

        /// <summary>
        /// 显示错误日志
        /// </summary>
        public bool IsDisplayErrLog { get; set; }

        /// <summary>
        /// 闪烁记录日志
        /// </summary>
        public bool IsDisplayRecordLogLight { get; set; }

        /// <summary>
        /// 闪烁提示日志
        /// </summary>
        public bool IsDisplayTipLogLight { get; set; }

        /// <summary>
        /// 闪烁事件日志
        /// </summary>
        public bool IsDisplayWarningLogLight { get; set; }

        /// <summary>
        /// 闪烁错误日志
        /// </summary>
        public bool IsDisplayErrLogLight { get; set; }
    #endregion

        #region 重写

        /// <summary>
        /// 重载 - 初始化
        /// </summary>
        /// <param name="sysConfig"></param>
        public override void Init(Common.SysConfigParam sysConfig)
        {
            // For each group, the candidate axes come from Common.SystemDA.GetAllAxis, which is
            // given the configured full list and the curve's complete axis set. The saved display
            // list decides which candidates start checked. The order GetAllAxis returns decides
            // which column each axis lands in.
            LoadCycleDisplayConfig(sysConfig.SysDA.ListCycleDisplay, Common.SystemDA.GetAllAxis(sysConfig.SysDA.ListAllCycleDisplay, Common.Nda.Curve.AllCycleAxis));
            // Step axes follow the same pattern as cycle axes, with separate source lists, so each
            // group is checked independently.
            LoadStepDisplayConfig(sysConfig.SysDA.ListStepDisplay, Common.SystemDA.GetAllAxis(sysConfig.SysDA.ListAllStepDisplay, Common.Nda.Curve.AllStepAxis));
            // The record group reads the Detail lists of SysDA, which is why SaveToSystemSetting
            // writes it back to ListDetailDisplay.
            LoadRecordDisplayConfig(sysConfig.SysDA.ListDetailDisplay, Common.SystemDA.GetAllAxis(sysConfig.SysDA.ListAllDetailDisplay, Common.Nda.Curve.AllDetailAxis));
            // The font lists must be loaded before ResetDefaultFont can run, because that method
            // searches FontFamilys, FontStyleList and FontSizeList.
            LoadFontFamilyConfig(sysConfig);
            // Reads the stored cycle count, where 0 means show all cycles.
            LoadCycleConfig(sysConfig);
            // Copies the eight log visibility and blink flags, mirrored one for one at the end of
            // SaveToSystemSetting.
            LoadLogDisplayConfig(sysConfig);
        }

        /// <summary>
        /// 重载 - 保存到系统设置
        /// </summary>
        /// <param name="sysConfig"></param>
        public override void SaveToSystemSetting(Common.SysConfigParam sysConfig)
        {
            var temp = sysConfig.sysSet;
            // Checked cycle axes are gathered from column 1, then column 2, then column 3. The
            // loaders filled the columns in sequence, so the saved list keeps the candidate order.
            // Unchecked axes are left out, and if nothing is checked an empty list is stored.
            List<Common.Nda.Curve.AxisType> cycleTypes = new List<Common.Nda.Curve.AxisType>();
            foreach (var r in CycleDataAxisList1)
            {
                if (r.IsChecked)
                {
                    cycleTypes.Add(r.AxisType);
                }
            }

            foreach (var r in CycleDataAxisList2)
            {
                if (r.IsChecked)
                {
                    cycleTypes.Add(r.AxisType);
                }
            }

            foreach (var r in CycleDataAxisList3)
            {
                if (r.IsChecked)
                {
                    cycleTypes.Add(r.AxisType);
                }
            }

            // Replaces the stored list outright instead of merging, so an axis unchecked in the
            // view disappears from the config.
            sysConfig.SysDA.ListCycleDisplay = cycleTypes;

            // Step axes are collected the same way as cycle axes, in column order.
            List<Common.Nda.Curve.AxisType> stepTypes = new List<Common.Nda.Curve.AxisType>();
            foreach (var r in StepDataAxisList1)
            {
                if (r.IsChecked)
                {
                    stepTypes.Add(r.AxisType);
                }
            }
            foreach (var r in StepDataAxisList2)
            {
                if (r.IsChecked)
                {
                    stepTypes.Add(r.AxisType);
                }
            }
            foreach (var r in StepDataAxisList3)
            {
                if (r.IsChecked)
                {
                    stepTypes.Add(r.AxisType);
                }
            }
            // Stored as a new list, so later edits in the view do not touch the saved value until
            // the next save.
            sysConfig.SysDA.ListStepDisplay = stepTypes;

            // The record columns map to the Detail lists of SysDA.
            List<Common.Nda.Curve.AxisType> detailTypes = new List<Common.Nda.Curve.AxisType>();
            foreach (var r in RecordDataAxisList1)
            {
                if (r.IsChecked)
                {
                    detailTypes.Add(r.AxisType);
                }
            }
            foreach (var r in RecordDataAxisList2)
            {
                if (r.IsChecked)
                {
                    detailTypes.Add(r.AxisType);
                }
            }
            foreach (var r in RecordDataAxisList3)
            {
                if (r.IsChecked)
                {
                    detailTypes.Add(r.AxisType);
                }
            }
            // Overwrites the detail display selection with exactly the checked record axes.
            sysConfig.SysDA.ListDetailDisplay = detailTypes;

            // Takes the family's en-us name because LoadFontFamilyConfig matches the stored font
            // by its English name. Saving and reloading a font therefore find the same family
            // again.
            var key = SelectFont.FamilyNames.TryGetValue(XmlLanguage.GetLanguage("en-us"), out var value);
            var style = SelectFontStyle;
            // Builds a System.Drawing.Font from the English family name, the chosen size and the
            // single chosen style. The stored Style is therefore one of the five flags offered in
            // FontStyleList.
            System.Drawing.Font font = new System.Drawing.Font(value, SelectFontSize, style);
            sysConfig.SysDA.DisplayFont = font;
            // A stored count of 0 is the "all cycles" marker that LoadCycleConfig turns back into
            // IsAllDisplayCycleCount.
            if (IsAllDisplayCycleCount)
            {
                sysConfig.SysDA.DisplayCycleCount = 0;
            }
            else
            {
                // The text box value is parsed leniently: "50" stores 50, while "abc" fails to
                // parse and stores 0. On the next load, 0 is read back as "show all".
                int temp1 = 0;
                int.TryParse(DisplayCycleCount, out temp1);
                sysConfig.SysDA.DisplayCycleCount = temp1;
            }

            // The log visibility flags are copied straight back, matching LoadLogDisplayConfig.
            sysConfig.SysDA.IsDisplayRecordLog = IsDisplayRecordLog;
            sysConfig.SysDA.IsDisplayTipLog = IsDisplayTipLog;
            sysConfig.SysDA.IsDisplayWarningLog = IsDisplayWarningLog;
            sysConfig.SysDA.IsDisplayErrLog = IsDisplayErrLog;

            // The blink flags are written separately from the visibility flags, so an entry type
            // can be shown without blinking or the reverse.
            sysConfig.SysDA.IsDisplayRecordLogLight = IsDisplayRecordLogLight;
            sysConfig.SysDA.IsDisplayTipLogLight = IsDisplayTipLogLight;
            sysConfig.SysDA.IsDisplayWarningLogLight = IsDisplayWarningLogLight;
            sysConfig.SysDA.IsDisplayErrLogLight = IsDisplayErrLogLight;
        }
        #endregion

        #region 方法

        //加载循环显示配置
        private void LoadCycleDisplayConfig(List<Common.Nda.Curve.AxisType> listDisplay, List<Common.Nda.Curve.AxisType> listAllParam)
        {
            // Position in listAllParam decides the column. Indexes 0 to 9 go to column 1, 10 to 19
            // to column 2, and every later index to column 3. For example, 25 candidates give
            // columns of 10, 10 and 5, and column 3 has no upper limit.
            int count = 0;
            // New collections replace any earlier ones, so calling this again, as RefreshDisplay
            // does, discards prior check states.
            CycleDataAxisList1 = new ObservableCollection<DataAxisModel>();
            CycleDataAxisList2 = new ObservableCollection<DataAxisModel>();
            CycleDataAxisList3 = new ObservableCollection<DataAxisModel>();
            foreach (var r in listAllParam)
            {
                DataAxisModel dataAxisModel = new DataAxisModel();
                dataAxisModel.AxisType = r;
                // An axis starts checked only when it also appears in the saved display list. A
                // saved axis missing from listAllParam is simply not shown.
                if (listDisplay.Contains(r))
                {
                    dataAxisModel.IsChecked = true;
                }

                // The explicit lower bound here is already implied by the first test failing.
                if (count < 10)
                {
                    CycleDataAxisList1.Add(dataAxisModel);
                }
                else if (count >= 10 && count < 20)
                {
                    CycleDataAxisList2.Add(dataAxisModel);
                }
                else
                {
                    CycleDataAxisList3.Add(dataAxisModel);
                }

                count++;
            }
        }

        //加载工步显示配置
        private void LoadStepDisplayConfig(List<Common.Nda.Curve.AxisType> listDisplay, List<Common.Nda.Curve.AxisType> listAllParam)
        {
            // Same column split as the cycle loader: 10 per column for the first two, and the rest
            // in the third.
            int count = 0;
            StepDataAxisList1 = new ObservableCollection<DataAxisModel>();
            StepDataAxisList2 = new ObservableCollection<DataAxisModel>();
            StepDataAxisList3 = new ObservableCollection<DataAxisModel>();
            foreach (var r in listAllParam)
            {
                DataAxisModel dataAxisModel = new DataAxisModel();
                dataAxisModel.AxisType = r;
                // Membership in the saved step list sets the initial check state. All other axes
                // keep the DataAxisModel default.
                if (listDisplay.Contains(r))
                {
                    dataAxisModel.IsChecked = true;
                }

                if (count < 10)
                {
                    StepDataAxisList1.Add(dataAxisModel);
                }
                else if (count >= 10 && count < 20)
                {
                    StepDataAxisList2.Add(dataAxisModel);
                }
                else
                {
                    StepDataAxisList3.Add(dataAxisModel);
                }

                count++;
            }
        }

        //加载记录显示配置
        private void LoadRecordDisplayConfig(List<Common.Nda.Curve.AxisType> listDisplay, List<Common.Nda.Curve.AxisType> listAllParam)
        {
            // Same 10/10/rest split for record axes. For example, 12 candidates give columns of 10
            // and 2, and column 3 stays empty.
            int count = 0;
            RecordDataAxisList1 = new ObservableCollection<DataAxisModel>();
            RecordDataAxisList2 = new ObservableCollection<DataAxisModel>();
            RecordDataAxisList3 = new ObservableCollection<DataAxisModel>();
            foreach (var r in listAllParam)
            {
                DataAxisModel dataAxisModel = new DataAxisModel();
                dataAxisModel.AxisType = r;
                // Checked when listed in the saved detail display list.
                if (listDisplay.Contains(r))
                {
                    dataAxisModel.IsChecked = true;
                }

                if (count < 10)
                {
                    RecordDataAxisList1.Add(dataAxisModel);
                }
                else if (count >= 10 && count < 20)
                {
                    RecordDataAxisList2.Add(dataAxisModel);
                }
                else
                {
                    RecordDataAxisList3.Add(dataAxisModel);
                }

                count++;
            }
        }


        //加载字体
        private void LoadFontFamilyConfig(Common.SysConfigParam sysConfig)
        {
            // Lists every installed font family so the stored font can be matched against it.
            FontFamilys = Fonts.SystemFontFamilies.ToList();
            FontFamily target = null;
            foreach (var r in FontFamilys)
            {
                // Compares each family's en-us name with the stored font name. The first match
                // wins, and families with no English name yield no match.
                r.FamilyNames.TryGetValue(XmlLanguage.GetLanguage("en-us"), out var value);
                if (value == sysConfig.SysDA.DisplayFont.Name)
                {
                    target = r;
                    break;
                }
            }

            if (target != null)
            {
                SelectFont = target;
            }
            else
            {
                // Falls back to the first installed family when the stored font is not installed.
                SelectFont = FontFamilys.FirstOrDefault();
            }

            // Only single style flags are offered, so a stored combined style such as Bold|Italic
            // is not in the list and falls back to Regular below.
            FontStyleList = new List<System.Drawing.FontStyle>();
            FontStyleList.Add(System.Drawing.FontStyle.Regular);
            FontStyleList.Add(System.Drawing.FontStyle.Bold);
            FontStyleList.Add(System.Drawing.FontStyle.Italic);
            FontStyleList.Add(System.Drawing.FontStyle.Underline);
            FontStyleList.Add(System.Drawing.FontStyle.Strikeout);
            // Selects the stored style only when it is one of the five offered, keeping the combo
            // box selection inside its item list.
            if (FontStyleList.Contains(sysConfig.SysDA.DisplayFont.Style))
            {
                SelectFontStyle = sysConfig.SysDA.DisplayFont.Style;
            }
            else
            {
                SelectFontStyle = FontStyleList[0];
            }

            // Fixed menu of sizes. A stored size outside it, for example 10.5, is replaced by the
            // first entry, 8.
            float[] sizeAttay = new float[]
            {
                8,
                9,
                10,
                11,
                12,
                14,
                16,
                18,
                20,
                22,
                24,
                26,
                28,
                36,
                48,
                72
            };
            FontSizeList = sizeAttay.ToList();
            // Exact float equality is used, so only stored sizes identical to a menu value are
            // kept.
            if (FontSizeList.Contains(sysConfig.SysDA.DisplayFont.Size))
            {
                SelectFontSize = sysConfig.SysDA.DisplayFont.Size;
            }
            else
            {
                SelectFontSize = FontSizeList[0];
            }
        }

        //重置默认字体
        private void ResetDefaultFont()
        {
            // Searches by the zh-cn family name against a fixed Chinese name. This differs from
            // the en-us matching used when loading and saving, but the chosen family is still
            // saved under its English name.
            FontFamily target = null;
            foreach (var r in FontFamilys)
            {
                r.FamilyNames.TryGetValue(XmlLanguage.GetLanguage("zh-cn"), out var value);
                if (value == "微软雅黑")
                {
                    target = r;
                    break;
                }
            }

            if (target != null)
            {
                SelectFont = target;
            }
            else
            {
                // Falls back to the first installed family when no family carries that Chinese
                // name.
                SelectFont = FontFamilys.FirstOrDefault();
            }

            // FontStyleList is built with Regular as its first entry, so both branches select
            // Regular after a normal load.
            if (FontStyleList.Contains(System.Drawing.FontStyle.Regular))
            {
                SelectFontStyle = System.Drawing.FontStyle.Regular;
            }
            else
            {
                SelectFontStyle = FontStyleList[0];
            }

            // 12 is in the size menu, so this picks 12. The fallback to the first entry only
            // matters if FontSizeList lacks 12.
            if (FontSizeList.Contains(12))
            {
                SelectFontSize = 12;
            }
            else
            {
                SelectFontSize = FontSizeList[0];
            }
        }

        //加载循环配置
        private void LoadCycleConfig(Common.SysConfigParam sysConfig)
        {
            // Only a positive stored count replaces the text. A negative stored value leaves
            // DisplayCycleCount at its current text, initially "20", with IsAllDisplayCycleCount
            // false.
            if (sysConfig.SysDA.DisplayCycleCount > 0)
            {
                DisplayCycleCount = sysConfig.SysDA.DisplayCycleCount.ToString();
            }

            // A stored value of 0 maps to "show all", matching what SaveToSystemSetting writes
            // when that option is on.
            if (sysConfig.SysDA.DisplayCycleCount == 0)
            {
                IsAllDisplayCycleCount = true;
            }
            else
            {
                IsAllDisplayCycleCount = false;
            }

        }

        //加载日志显示
        private void LoadLogDisplayConfig(Common.SysConfigParam sysConfig)
        {
            // Straight copies. Pairs with the last block of SaveToSystemSetting, so the two must
            // stay in step when a flag is added.
            IsDisplayRecordLog = sysConfig.SysDA.IsDisplayRecordLog;
            IsDisplayTipLog = sysConfig.SysDA.IsDisplayTipLog;
            IsDisplayWarningLog = sysConfig.SysDA.IsDisplayWarningLog;
            IsDisplayErrLog = sysConfig.SysDA.IsDisplayErrLog;

            // The blink flags are loaded independently of the visibility flags.
            IsDisplayRecordLogLight = sysConfig.SysDA.IsDisplayRecordLogLight;
            IsDisplayTipLogLight = sysConfig.SysDA.IsDisplayTipLogLight;
            IsDisplayWarningLogLight = sysConfig.SysDA.IsDisplayWarningLogLight;
            IsDisplayErrLogLight = sysConfig.SysDA.IsDisplayErrLogLight;
        }

        //全选
        private void SelectAll()
        {
            // DataSetSelect chooses the group: 0 is cycle, 1 is step, and any other value, such as
            // 2, acts on the record group.
            if (DataSetSelect == 0)
            {
                // Checks every axis in all three columns of the group. Nothing is saved until
                // SaveToSystemSetting runs.
                foreach (var r in CycleDataAxisList1)
                {
                    r.IsChecked = true;
                }

                foreach (var r in CycleDataAxisList2)
                {
                    r.IsChecked = true;
                }

                foreach (var r in CycleDataAxisList3)
                {
                    r.IsChecked = true;
                }
            }
            else if (DataSetSelect == 1)
            {
                // Step group: every column is checked.
                foreach (var r in StepDataAxisList1)
                {
                    r.IsChecked = true;
                }

                foreach (var r in StepDataAxisList2)
                {
                    r.IsChecked = true;
                }

                foreach (var r in StepDataAxisList3)
                {
                    r.IsChecked = true;
                }
            }
            else
            {
                // Record group, reached for any DataSetSelect other than 0 or 1.
                foreach (var r in RecordDataAxisList1)
                {
                    r.IsChecked = true;
                }

                foreach (var r in RecordDataAxisList2)
                {
                    r.IsChecked = true;
                }

                foreach (var r in RecordDataAxisList3)
                {
                    r.IsChecked = true;
                }
            }
        }

        //恢复默认
        private void RestoreDefault()
        {
            // Uses the same group choice as SelectAll. Each axis ends checked exactly when it is
            // in the group's default collection, so earlier choices are overwritten both ways.
            if (DataSetSelect == 0)
            {
                // Copies the default cycle axes into a list so membership can be tested with
                // Contains.
                List<Common.Nda.Curve.AxisType> tempList = new List<Common.Nda.Curve.AxisType>(Common.Nda.Curve.DefaultCycleAxisCollege);
                // Every column is set explicitly true or false. Axes outside the defaults become
                // unchecked rather than keeping their state.
                foreach (var r in CycleDataAxisList1)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }

                // The same rule applies to the second column.
                foreach (var r in CycleDataAxisList2)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }

                // The same rule applies to the third column, which holds every axis past index 19.
                foreach (var r in CycleDataAxisList3)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }
            }
            else if(DataSetSelect == 1)
            {
                // The step defaults come from their own collection in Common.Nda.Curve.
                List<Common.Nda.Curve.AxisType> tempList = new List<Common.Nda.Curve.AxisType>(Common.Nda.Curve.DefaultStepAxisCollege);
                // Check state follows membership in the step defaults.
                foreach (var r in StepDataAxisList1)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }

                // Second step column, same rule.
                foreach (var r in StepDataAxisList2)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }

                // Third step column, same rule.
                foreach (var r in StepDataAxisList3)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }
            }
            else
            {
                // Record defaults come from the detail collection, matching the Detail naming used
                // when loading and saving.
                List<Common.Nda.Curve.AxisType> tempList = new List<Common.Nda.Curve.AxisType>(Common.Nda.Curve.DefaultDetailAxisCollege);
                // Check state follows membership in the detail defaults.
                foreach (var r in RecordDataAxisList1)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }

                // Second record column, same rule.
                foreach (var r in RecordDataAxisList2)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }

                // Third record column, same rule.
                foreach (var r in RecordDataAxisList3)
                {
                    if (tempList.Contains(r.AxisType))
                    {
                        r.IsChecked = true;
                    }
                    else
                    {
                        r.IsChecked = false;
                    }
                }
            }
        }

        //选择字体改变
        private void OnSelectFontChanged()
        {

        }

        /// <summary>
        /// 重置字体为默认
        /// </summary>
        private void FontRestoreDefault()
        {
            // Resets only the family, style and size selections. The font is stored only when
            // SaveToSystemSetting runs.
            ResetDefaultFont();
        }

        /// <summary>
        /// 刷新显示数值
        /// </summary>
        public void RefreshDisplay()
        {
            // Reads the global runtime config again instead of a passed-in one.
            var config = WpfCommon.RuntimeData.SysConfig;
            // Rebuilds only the three axis groups. Font, cycle count and log settings keep their
            // current view values. The collections are replaced with new instances, so views bound
            // to the old instances see the new ones only through property change notification.
            LoadCycleDisplayConfig(config.SysDA.ListCycleDisplay, Common.SystemDA.GetAllAxis(config.SysDA.ListAllCycleDisplay, Common.Nda.Curve.AllCycleAxis));
            // The step group is rebuilt from the current step lists, dropping unsaved check
            // changes.
            LoadStepDisplayConfig(config.SysDA.ListStepDisplay, Common.SystemDA.GetAllAxis(config.SysDA.ListAllStepDisplay, Common.Nda.Curve.AllStepAxis));
            // The record group is rebuilt last, with the same 10/10/rest column split.
            LoadRecordDisplayConfig(config.SysDA.ListDetailDisplay, Common.SystemDA.GetAllAxis(config.SysDA.ListAllDetailDisplay, Common.Nda.Curve.AllDetailAxis));
        }

        #endregion

        #region 命令

        /// <summary>
        /// 全部选择
        /// </summary>
        public ICommand SelectAllCmd => new RelayCommand(SelectAll);

        /// <summary>
        /// 恢复默认
        /// </summary>
        public ICommand RestoreDefaultCmd => new RelayCommand(RestoreDefault);

        /// <summary>
        /// 字体恢复默认
        /// </summary>
        public ICommand FontRestoreDefaultCmd => new RelayCommand(FontRestoreDefault);

        #endregion

        /// <summary>
        /// 属性变更事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
