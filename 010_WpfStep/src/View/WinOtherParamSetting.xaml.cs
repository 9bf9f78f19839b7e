/*
 * A modal dialog for editing a table of extra step parameters (`OtherParamItem` rows) and for
 * passing selected rows back out through events. The constructor picks the allowed types from the
 * device type, the professional-mode setting and the aux flag. It seeds one row per type, merges
 * the caller's items by type and, in professional mode, appends a blank row for choosing a new
 * type. The window is its own DataContext, and grid handlers adjust column headers, editability
 * and text-input limits to the selected row's type. `ParamTypeChangedCmd` clears a row when its
 * type changes, and `Value1ClickCmd` opens a type-specific sub-dialog whose result is stored in
 * the row's `ObjectValue`. Every editing path, the context menu and the OK button check
 * `IsReadOnly` first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfControl.Controls;
using WpfStep.EventHandlers;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Infrastructure.Core;
using Steps;
using System.Windows.Controls;

namespace WpfStep.View
{
    public partial class WinOtherParamSetting : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 应用到所有工步事件
        /// </summary>
        public event ApplyToAllStepEventHandler ApplyToAllStepEvent;

        /// <summary>
        /// 从其他工步过滤这些类型的保护项
        /// </summary>
        public event DeleteFromOtherStepEventHandler DeleteFromOtherStepEvent;

        /// <summary>
        /// Forwarded to every sub-dialog that `Value1ClickCmd` opens.
        /// </summary>
        private WinStartType _startType;
        /// <summary>
        /// 开始窗类型
        /// </summary>
        public WinStartType StartType
        {
            get
            {
                return this._startType;
            }
            set
            {
                var storeengine = this;
                if (storeengine._startType != value)
                {
                    storeengine._startType = value;
                    // Raising a change for `Value1ClickCmd` makes any binding read the getter
                    // again, which builds a new command object. `CurrRange`, `SelectedParamItem`
                    // and `IsReadOnly` do the same, because the command reads all of them.
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1ClickCmd)));
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(StartType)));
                }
            }
        }

        private List<string> _currRangeList;
        /// <summary>
        /// 量程挡位列表
        /// </summary>
        public List<string> CurrRangeList
        {
            get
            {
                return this._currRangeList;
            }
            set
            {
                var storeengine = this;
                // `List<string>` does not override `Equals`, so this is a reference comparison.
                // Assigning a new list with the same contents still notifies, but changing the
                // current list in place does not.
                if (!object.Equals((object)storeengine.CurrRangeList, (object)value))
                {
                    storeengine._currRangeList = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(CurrRangeList)));
                }
            }
        }

        /// <summary>
        /// Passed to `WinSubRecord` when a Record, Record1 or Record2 row opens its dialog.
        /// </summary>
        private float _currRange;
        /// <summary>
        /// 量程
        /// </summary>
        public float CurrRange
        {
            get
            {
                return this._currRange;
            }
            set
            {
                var storeengine = this;
                if (storeengine._currRange != value)
                {
                    storeengine._currRange = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1ClickCmd)));
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(CurrRange)));
                }
            }
        }

        /// <summary>
        /// The grid's rows, created here so the constructor can fill them before `DataContext` is
        /// set. Adding or removing rows is reported by the collection itself; the setter only
        /// notifies when the whole collection is replaced.
        /// </summary>
        private ObservableCollection<OtherParamItem> _limitRowList = new ObservableCollection<OtherParamItem>();
        /// <summary>
        /// 行组成的表格
        /// </summary>
        public ObservableCollection<OtherParamItem> LimitRowList
        {
            get
            {
                return this._limitRowList;
            }
            set
            {
                var storeengine = this;
                if (!object.Equals((object)storeengine.LimitRowList, (object)value))
                {
                    storeengine._limitRowList = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(LimitRowList)));
                }
            }
        }

        /// <summary>
        /// Both commands act on this row rather than on a command parameter, so it must track the
        /// grid selection for the commands to affect the intended row.
        /// </summary>
        private OtherParamItem _selectedParamItem;
        /// <summary>
        /// 当前选择的项目
        /// </summary>
        public OtherParamItem SelectedParamItem
        {
            get
            {
                return this._selectedParamItem;
            }
            set
            {
                var storeengine = this;
                if (!object.Equals((object)storeengine._selectedParamItem, (object)value))
                {
                    storeengine._selectedParamItem = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(ParamTypeChangedCmd)));
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1ClickCmd)));
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(SelectedParamItem)));
                }
            }
        }

        /// <summary>
        /// Collects, without duplicates, every type removed through "delete from other steps" while
        /// this window is open. It is never cleared, so each new event carries the types from all
        /// earlier uses as well.
        /// </summary>
        private List<SysStepLimit.type> _deleteFromOtherStepList = new List<SysStepLimit.type>();
        /// <summary>
        /// 要从其他工步过滤的保护项列表
        /// </summary>
        public List<SysStepLimit.type> DeleteFromOtherStepList
        {
            get
            {
                return this._deleteFromOtherStepList;
            }
            private set
            {
                var storeengine = this;
                if (!object.Equals((object)storeengine.DeleteFromOtherStepList, (object)value))
                {
                    storeengine._deleteFromOtherStepList = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(DeleteFromOtherStepList)));
                }
            }
        }

        /// <summary>
        /// Blocks the OK button, the three context-menu actions and the context menu itself, and is
        /// copied into each sub-dialog.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// 只能读
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this._isReadOnly;
            }
            set
            {
                var storeengine = this;
                if (storeengine._isReadOnly != value)
                {
                    storeengine._isReadOnly = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1ClickCmd)));
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsReadOnly)));
                }
            }
        }

        /// <summary>
        /// 是否为专业模式
        /// </summary>
        public bool IsProfessionalMode
        {
            get
            {
                // Read from the global runtime configuration on every access, and no change
                // notification is raised for it. Bindings therefore see the value current when
                // they evaluate.
                return RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional;
            }
        }

        /// <summary>
        /// 是否显示过充保护电压2
        /// </summary>
        public bool IsShowValue2
        {
            get
            {
                // True only in professional mode and when `_devType` is not 9S. It depends on
                // `_devType`, so it is meaningful only after the constructor has stored that
                // field.
                return this.IsProfessionalMode && !Common.DevType.Is9S(_devType);
            }
        }

        /// <summary>
        /// The defaults match the non-Capacity branch of `DataGrid_SelectionChanged`: signed
        /// decimals, at most 7 characters.
        /// </summary>
        private WpfControl.Controls.LimitTextBox.InputType _value1InputType = WpfControl.Controls.LimitTextBox.InputType.SignedDecimal;
        /// <summary>
        /// 第1个值的输入类型
        /// </summary>
        public WpfControl.Controls.LimitTextBox.InputType Value1InputType
        {
            get
            {
                return this._value1InputType;
            }
            set
            {
                var storeengine = this;
                if (storeengine._value1InputType != value)
                {
                    storeengine._value1InputType = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1InputType)));
                }
            }
        }

        private int _value1MaxCharLength = 7;
        /// <summary>
        /// 第1个值的最大字符长度
        /// </summary>
        public int Value1MaxCharLength
        {
            get
            {
                return this._value1MaxCharLength;
            }
            set
            {
                var storeengine = this;
                if (storeengine._value1MaxCharLength != value)
                {
                    storeengine._value1MaxCharLength = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1MaxCharLength)));
                }
            }
        }

        /// <summary>
        /// Set together with `Value1EnableInputMethod`; both are true only while a Capacity row is
        /// selected.
        /// </summary>
        private bool _value1ChDoubleLen;
        /// <summary>
        /// 第1个值可以输入中文
        /// </summary>
        public bool Value1ChDoubleLen
        {
            get
            {
                return this._value1ChDoubleLen;
            }
            set
            {
                var storeengine = this;
                if (storeengine._value1ChDoubleLen != value)
                {
                    storeengine._value1ChDoubleLen = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1ChDoubleLen)));
                }
            }
        }

        private bool _value1EnableInputMethod;
        /// <summary>
        /// 第1个值启用输入法
        /// </summary>
        public bool Value1EnableInputMethod
        {
            get
            {
                return this._value1EnableInputMethod;
            }
            set
            {
                var storeengine = this;
                if (storeengine._value1EnableInputMethod != value)
                {
                    storeengine._value1EnableInputMethod = value;
                    storeengine.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Value1EnableInputMethod)));
                }
            }
        }

        /// <summary>
        /// 启动设备
        /// </summary>
        public Common.Device StartDevice;

        /// <summary>
        /// 设备类型
        /// </summary>
        private Common.DevType.type _devType;

        /// <summary>
        /// 工步类型
        /// </summary>
        private Common.StepType.type _stepType;

        /// <summary>
        /// 类型
        /// </summary>
        public static List<SysStepLimit.type> LimitTypes { get; set; } = Common.SysStepLimit.CollegeOtherTypes.ToList();

        /// <summary>
        /// 初始化
        /// </summary>
        public WinOtherParamSetting(List<OtherParamItem> others, bool isShowAux, Common.DevType.type devType, Common.StepType.type stepType)
        {
            // Must run first, because the steps below use `colParamType` and assign `Title`,
            // `Width` and `Height`, which belong to the loaded XAML.
            this.InitializeComponent();
            this._devType = devType;
            this._stepType = stepType;
            // This decides both which type list is used and whether rows are seeded for every type
            // or left to the caller's items.
            var is9S = Common.DevType.Is9S(this._devType);
            if (is9S)
            {
                //9S参数限制窗口显示
                LimitTypes = Common.SysStepLimit.AllPrtType9.ToList();
                this.Title = string.Join("/", Common.Resource.Resource.record, Common.Resource.Resource.protectCondition);
            }
            else
            {
                //college参数限制窗口显示
                //判断是否为专业模式
                if (this.IsProfessionalMode)
                {
                    // Only types that `IsVisableInStep` accepts for this step type and device type
                    // are kept, in the order of `CollegeOtherTypesProfessional`.
                    var all = Common.SysStepLimit.CollegeOtherTypesProfessional;
                    var items = new List<SysStepLimit.type>();
                    foreach (var item in all)
                    {
                        if (Common.SysStepLimit.IsVisableInStep(item, this._stepType, this._devType))
                        {
                            items.Add(item);
                        }
                    }
                    LimitTypes = items;

                    //应用的设备类型不同，工步界面类型需要调整
                    this.Title = string.Join("/", Common.Resource.Resource.record, Common.Resource.Resource.protectCondition);
                    // Professional mode gets a fixed larger window, and the type column uses star
                    // sizing so it takes the remaining width.
                    this.Width = 500;
                    this.Height = 600;
                    this.colParamType.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                }
                else if (isShowAux)
                {
                    // `isShowAux` only matters outside professional mode and for non-9S devices;
                    // it chooses between the two college type lists.
                    LimitTypes = Common.SysStepLimit.CollegeOtherTypes.ToList();
                }
                else
                {
                    LimitTypes = Common.SysStepLimit.CollegeOtherTypes2.ToList();
                }
            }

            //共同处理
            if (is9S || !this.IsProfessionalMode)
            {
                // Seeds one empty row per allowed type, so the grid lists every type even when the
                // caller has no value for it. The check skips a type already present; for example,
                // LimitTypes [A, B, A] gives two rows, A and B. Professional mode skips this and
                // starts with only the caller's items.
                foreach (var type in LimitTypes)
                {
                    //没有的项需要先添加
                    if (this.LimitRowList.Where(item => item.ParamType == type).Count() == 0)
                    {
                        this.LimitRowList.Add(new OtherParamItem { ParamType = type, Value = "" });
                    }
                }
            }


            //已经有的项，若已经有值需要赋值
            if (others != null && others.Any())
            {
                // A null or empty `others` leaves the seeded rows as they are. Rows are always new
                // `OtherParamItem` objects, never the caller's instances, but `ObjectValue`
                // references are shared with the caller's items.
                foreach (var item in others)
                {
                    // Rows are matched by ParamType. An existing row takes Value, Value2 and
                    // ObjectValue, so the row's editor opens on the stored object. If a type appears
                    // twice in others, the later one overwrites the earlier one in the same row.
                    var row = this.LimitRowList.Where(r => r.ParamType == item.ParamType).FirstOrDefault();
                    if (row != null)
                    {
                        row.Value = item.Value;
                        row.Value2 = item.Value2;
                        row.ObjectValue = item.ObjectValue;
                    }
                    else
                    {
                        // A type with no matching row is appended, as in professional mode where
                        // nothing is seeded. For example, LimitTypes [A, B] and others [C = "5"]
                        // give rows A "", B "", C "5".
                        this.LimitRowList.Add(new OtherParamItem { ParamType = item.ParamType, Value = item.Value, Value2 = item.Value2, ObjectValue = item.ObjectValue });
                    }
                }
            }

            //专业模式最后一行需要一个特别的行（协助选择类型用的空白行）
            if (!is9S && this.IsProfessionalMode)
            {
                // The trailing blank row where the user picks a type. `ComboBox_DropDownClosed`
                // appends another blank row once this last row gets a non-General type.
                this.LimitRowList.Add(new OtherParamItem { });
            }

            // Set after all rows exist so the first binding pass sees the complete table and the
            // mode-dependent properties.
            this.DataContext = this;

            this.MouseDown += WinOtherParamSetting_MouseDown;
        }

        /// <summary>
        /// Commits any pending cell edit before focus moves, so a value typed into a cell is kept
        /// when the user clicks elsewhere in the window.
        /// </summary>
        private void WinOtherParamSetting_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //期望的效果：
            //在其他地方点击时，datagrid中的ComboBox能自动返回
            //只好写这段代码了

            //先结束datagrid中的编辑状态
            this.dataGrid.CommitEdit();
            //把焦点从datagrid或其中的CombBox挪走
            //不然datagrid会重新获得焦点
            Keyboard.ClearFocus();
            this.txtFocus.Focus();

        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // In read-only mode the OK button does nothing and the window stays open. Otherwise
            // `DialogResult = true` makes `ShowDialog` return true to the caller.
            if (this.IsReadOnly)
            {
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 下拉关闭
        /// </summary>
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Grows the table only when the edited row is the last one and its new type is not
            // General. For example, with 3 rows and `SelectedIndex` 2 (equal to `Count - 1`),
            // picking a type adds row 4.
            var lastRow = this.dataGrid.SelectedIndex;
            var selectedItem = this.dataGrid.SelectedItem as OtherParamItem;
            if (selectedItem.ParamType != SysStepLimit.type.General && lastRow == this.dataGrid.Items.Count - 1)
            {
                //最后一行添加
                this.LimitRowList.Add(new OtherParamItem());
            }

            // Commits the whole row so the type chosen in the combo is written into the item
            // immediately.
            this.dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            //不可编辑的单元格
            var col = this.dataGrid.CurrentCell.Column.DisplayIndex;
            var item = this.dataGrid.SelectedItem as OtherParamItem;
            if (item != null)
            {
                if (col == 1 && item.ParamType == SysStepLimit.type.General)
                {
                    e.Cancel = true;
                }
            }
        }

        private void DataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // 解决反复编辑，只会进入第一次的问题：
            // 第一次，isedit参考IsReadOnly为false，可进入
            // 第二次，isedit参考IsReadOnly为true，不可进入
            this.dataGrid.BeginEdit();
        }
        private void MenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsReadOnly)
            {
                return;
            }
            // Rows are gathered first and removed afterwards. Removing a row from `LimitRowList`
            // also changes `dataGrid.SelectedItems`, which is the collection being enumerated.
            // General rows are never deleted.
            var doDeleteLst = new List<OtherParamItem>();
            foreach (OtherParamItem item in this.dataGrid.SelectedItems)
            {
                if (item.ParamType != SysStepLimit.type.General)
                {
                    doDeleteLst.Add(item);
                }
            }
            foreach (var item in doDeleteLst)
            {
                this.LimitRowList.Remove(item);
            }
        }

        private void MenuItemDeleteFromOtherStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsReadOnly)
            {
                return;
            }
            var doDeleteLst = new List<OtherParamItem>();
            foreach (OtherParamItem item in this.dataGrid.SelectedItems)
            {
                if (item.ParamType != SysStepLimit.type.General)
                {
                    doDeleteLst.Add(item);
                }
            }
            foreach (var item in doDeleteLst)
            {
                // The `Contains` check keeps the accumulated list unique when the same type is
                // deleted again after being re-added.
                if (!DeleteFromOtherStepList.Contains(item.ParamType))
                {
                    DeleteFromOtherStepList.Add(item.ParamType);
                }
            }
            foreach (var item in doDeleteLst)
            {
                this.LimitRowList.Remove(item);
            }

            // The event carries the full accumulated list, not just this click's types. For
            // example, deleting A and then B raises [A] and then [A, B]. It fires even when no
            // deletable row was selected.
            DeleteFromOtherStepEvent?.Invoke(this, new DeleteFromOtherStepEventArgs(this.DeleteFromOtherStepList));
        }

        private void MenuItemApplyToAllStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.IsReadOnly)
            {
                return;
            }
            // The selected rows stay in the grid; this action only reports the selected
            // non-General rows.
            var doDeleteLst = new List<OtherParamItem>();
            foreach (OtherParamItem item in this.dataGrid.SelectedItems)
            {
                if (item.ParamType != SysStepLimit.type.General)
                {
                    doDeleteLst.Add(item);
                }
            }
            // Raised even when the list is empty, for example when only General rows were
            // selected.
            this.ApplyToAllStepEvent?.Invoke(this, new ApplyToAllStepEventArgs(doDeleteLst));
        }

        /// <summary>
        /// Sets the text-input limits for the first value and the header and editability of both
        /// value columns from the newly selected row's type. A null selection, such as an emptied
        /// grid, leaves the columns unchanged.
        /// </summary>
        private void DataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            //判断选择的是哪一行
            var selectedItem = this.dataGrid.SelectedItem as OtherParamItem;
            if (selectedItem != null)
            {
                //如果是容量校准
                if (selectedItem.ParamType == SysStepLimit.type.Capacity)
                {
                    // Capacity takes free text: up to 50 characters, with double-width Chinese
                    // characters and the input method allowed. Every other type takes a signed
                    // decimal of up to 7 characters.
                    Value1InputType = WpfControl.Controls.LimitTextBox.InputType.StringType;
                    Value1MaxCharLength = 50;
                    Value1ChDoubleLen = true;
                    Value1EnableInputMethod = true;
                }
                else
                {
                    Value1InputType = WpfControl.Controls.LimitTextBox.InputType.SignedDecimal;
                    Value1MaxCharLength = 7;
                    Value1ChDoubleLen = false;
                    Value1EnableInputMethod = false;
                }

                //默认第二个值设置不可编辑
                this.colValue2.Header = string.Empty;
                this.colValue2.IsReadOnly = true;

                //获取单位
                var unittype = Common.SysStepLimit.UnitType(selectedItem.ParamType);
                var unitstr = WpfCommon.RuntimeData.SysConfig.SysUnit.GetUnitStr(unittype);

                if (selectedItem.ParamType == SysStepLimit.type.CycleCapacityEnable)
                {
                    //循环容量启用
                    string unitstr_ = RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Hour);
                    // Two editable values with fixed units, hours for the first and volts for the
                    // second, regardless of the type's own unit.
                    this.colValue.Header = string.Format("{0}({1})", Common.Resource.Resource.testTime, unitstr_);

                    unitstr_ = RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Volt);
                    this.colValue2.Header = string.Format("{0}({1})", Common.Resource.Resource.voltValue, unitstr_);

                    this.colValue.IsReadOnly = false;
                    this.colValue2.IsReadOnly = false;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.SpecialControl)
                {
                    //特殊控制
                    this.colValue.Header = string.Empty;
                    this.colValue2.Header = string.Empty;
                    this.colValue.IsReadOnly = true;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.InSubConcentration)
                {
                    // The header shows the type's unit, but both columns stay read-only.
                    this.colValue.Header = Common.Resource.Resource.value + "(" + unitstr + ")";
                    this.colValue2.Header = string.Empty;
                    this.colValue.IsReadOnly = true;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.CycleCap || selectedItem.ParamType == SysStepLimit.type.CapCountEnable)
                {
                    //循环容量启用
                    this.colValue.Header = Common.Resource.Resource.value;
                    // Read-only because CycleCap and CapCountEnable keep their data in
                    // `ObjectValue`, which `Value1ClickCmd` edits through `WinCycleCapEnable`.
                    this.colValue2.Header = string.Empty;
                    this.colValue.IsReadOnly = true;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.Record || selectedItem.ParamType == SysStepLimit.type.Record1 ||
                    selectedItem.ParamType == SysStepLimit.type.Record2 || selectedItem.ParamType == SysStepLimit.type.VoltIntervalDiff ||
                    selectedItem.ParamType == SysStepLimit.type.BoxTemp || selectedItem.ParamType == SysStepLimit.type.Rate)
                {
                    // These types also keep their data in `ObjectValue` and are edited through
                    // their own dialogs in `Value1ClickCmd`, so the cells are read-only.
                    this.colValue.Header = Common.Resource.Resource.value;
                    this.colValue2.Header = string.Empty;
                    this.colValue.IsReadOnly = true;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.Capacity)
                {
                    this.colValue.Header = Common.Resource.Resource.value;
                    this.colValue2.Header = string.Empty;
                    // Only the first column is editable, using the text limits set above for
                    // Capacity.
                    this.colValue.IsReadOnly = false;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.General)
                {
                    this.colValue.Header = Common.Resource.Resource.value;
                    // Both columns are read-only, and `DataGrid_BeginningEdit` cancels edits for
                    // General as well.
                    this.colValue2.Header = Common.Resource.Resource.value;
                    this.colValue.IsReadOnly = true;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.CycleIRPrt)
                {
                    //循环IR
                    this.colValue.Header = Common.Resource.Resource.cycleIR;
                    // CycleIRPrt data is edited through `WinCycleIR` in `Value1ClickCmd`, so the
                    // cells are read-only.
                    this.colValue2.Header = string.Empty;
                    this.colValue.IsReadOnly = true;
                    this.colValue2.IsReadOnly = true;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.TempDiffTimeEnableCut)
                {
                    this.colValue.Header = Common.Resource.Resource.diffTemp + "(" + RuntimeData.SysConfig.SysUnit.GetUnitStr(Common.Unit.type.Temp) + ")";
                    this.colValue2.Header = Common.Resource.Resource.timeInterval + "(" + RuntimeData.SysConfig.SysUnit.GetUnitStr(Common.Unit.type.Hour) + ")";
                    // Two editable values with units: temperature for the first and hours for the
                    // second.
                    this.colValue.IsReadOnly = false;
                    this.colValue2.IsReadOnly = false;
                }
                else if (selectedItem.ParamType == SysStepLimit.type.VoltTolerance)
                {
                    this.colValue.Header = Common.Resource.Resource.time + "(" + RuntimeData.SysConfig.SysUnit.GetUnitStr(Common.Unit.type.Hour) + ")";
                    this.colValue2.Header = Common.Resource.Resource.voltVariation + "(" + RuntimeData.SysConfig.SysUnit.GetUnitStr(Common.Unit.type.Volt) + ")";
                    // Two editable values with units: hours for the first and volts for the
                    // second.
                    this.colValue.IsReadOnly = false;
                    this.colValue2.IsReadOnly = false;
                }
                else
                {
                    // The default for all other types is one editable value. Its header is the
                    // value label, plus the unit in parentheses when the configured unit string is
                    // non-empty.
                    if (string.IsNullOrEmpty(unitstr))
                    {
                        this.colValue.Header = Common.Resource.Resource.value;
                    }
                    else
                    {
                        this.colValue.Header = Common.Resource.Resource.value + "(" + unitstr + ")";
                    }

                    this.colValue.IsReadOnly = false;
                    this.colValue2.IsReadOnly = true;
                }
            }
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            var cmb = sender as System.Windows.Controls.ComboBox;
            // Refreshing each time the list opens makes the drop-down re-read its items.
            cmb.Items.Refresh();//新增时刷新
        }

        /// <summary>
        /// 选择的类型交给 ParamTypeChangedCmd: 它清空旧类型的数据后再设置新类型
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection cleared to nothing adds no items and is ignored. Only the first added
            // item is used.
            if (e.AddedItems.Count > 0)
            {
                this.ParamTypeChangedCmd.Execute(e.AddedItems[0]);
            }
        }

        private void DataGrid_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            //若只读，不显示菜单
            if (this.IsReadOnly)
            {
                // Marking the event handled stops the context menu from opening. The menu handlers
                // also check `IsReadOnly` themselves.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 参数类型改变
        /// </summary>
        public ICommand ParamTypeChangedCmd
        {
            get
            {
                // The getter returns a new command object on every read.
                return new RelayCommand<SysStepLimit.type>(new Action<SysStepLimit.type>((newType) =>
                {
                    var item = this.SelectedParamItem;
                    if (item == null)
                    {
                        return;
                    }
                    //类型改变时清空原有数据
                    var oldtype = item.ParamType;
                    // Changing the type empties Value, Value2 and ObjectValue so one type's data
                    // is not carried into another. For example, a Record row changed to BoxTemp
                    // loses its RecordStep. Re-selecting the same type, or changing away from
                    // General, keeps the data.
                    if (oldtype != newType && oldtype != SysStepLimit.type.General)
                    {
                        item.Value = string.Empty;
                        item.Value2 = string.Empty;
                        item.ObjectValue = null;
                    }
                    // The type is assigned after clearing, so the row's new type starts from empty
                    // values.
                    item.ParamType = newType;
                }), null);
            }
        }

        /// <summary>
        /// 扩展按钮
        /// </summary>
        public ICommand Value1ClickCmd
        {
            get
            {
                return new RelayCommand(new Action(() =>
                {
                    var item = this.SelectedParamItem;
                    if (item == null)
                    {
                        return;
                    }
                    // General rows have no dialog, and neither does a missing selection or any
                    // type without a branch below.
                    if (item.ParamType == SysStepLimit.type.General)
                    {
                        return;
                    }

                    // Each branch follows the same steps: create the dialog, copy `StartType` and
                    // `IsReadOnly`, and seed it from `ObjectValue` when the cast succeeds.
                    // `ObjectValue` is overwritten only when `ShowDialog` returns true, so
                    // cancelling keeps the old value.
                    if (item.ParamType == SysStepLimit.type.CycleCap)
                    {
                        //循环容量
                        var win = new WinCycleCapEnable();
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;

                        // If `ObjectValue` is null or of another type, the cast yields null and
                        // the dialog keeps its own default `T`.
                        var CycT = item.ObjectValue as CycleCapEnableType;
                        if (CycT != null)
                        {
                            win.T = CycT;
                        }

                        if (win.ShowDialog() == true)
                        {
                            item.ObjectValue = win.T;
                        }
                    }
                    else if (item.ParamType == SysStepLimit.type.CapCountEnable)
                    {
                        //循环容量次数
                        var win = new WinCycleCapEnable();
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;
                        // The same dialog is switched away from cycle-cap mode, so the input goes
                        // in through `T2` and the result is read back from `T2`.
                        win.IsCycleCap = false;
                        var cycT = item.ObjectValue as Common.CapCountEnableType;
                        if (cycT != null)
                        {
                            win.T2 = cycT;
                        }

                        if (win.ShowDialog() == true)
                        {
                            item.ObjectValue = win.T2;
                        }
                    }
                    else if (item.ParamType == SysStepLimit.type.Record || item.ParamType == SysStepLimit.type.Record1 || item.ParamType == SysStepLimit.type.Record2)
                    {
                        //子记录
                        var win = new WinSubRecord();
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;
                        // This is the only dialog that receives `CurrRange`.
                        win.CurrRange = this.CurrRange;
                        var rec = item.ObjectValue as Common.RecordStep;
                        if (rec != null)
                        {
                            win.Record = rec;
                        }

                        if (win.ShowDialog() == true)
                        {
                            item.ObjectValue = win.Record;
                        }
                    }
                    else if (item.ParamType == SysStepLimit.type.BoxTemp)
                    {
                        //温度流程
                        var win = new WinTempFlow();
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;
                        var tf = item.ObjectValue as Common.TempFlow;
                        // Unlike the other branches, `TempFloww` is assigned even when the cast
                        // yields null.
                        win.TempFloww = tf;

                        if (win.ShowDialog() == true)
                        {
                            item.ObjectValue = win.TempFloww;
                        }
                    }
                    else if (item.ParamType == SysStepLimit.type.VoltIntervalDiff)
                    {
                        //循环IR差值
                        var win = new WinVoltIntervalDiff();
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;
                        var irdiff = item.ObjectValue as Common.VoltIntervalDiffParam;
                        if (irdiff != null)
                        {
                            win.DiffParam = irdiff;
                        }

                        if (win.ShowDialog() == true)
                        {
                            item.ObjectValue = win.DiffParam;
                        }
                    }
                    else if (item.ParamType == SysStepLimit.type.Rate)
                    {
                        //倍率参数
                        var win = new WinRateParam();
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;
                        // The unit type is fixed to Cap for the rate dialog.
                        win.UnitType = Common.Unit.type.Cap;
                        var rec = item.ObjectValue as Common.RateParam;
                        if (rec != null)
                        {
                            win.RateParam = rec;
                        }

                        if (win.ShowDialog() == true)
                        {
                            item.ObjectValue = win.RateParam;
                        }
                    }
                    else if (item.ParamType == SysStepLimit.type.CycleIRPrt)
                    {
                        //循环IR
                        bool ennovo = true;
                        if (this.StartDevice != null)
                        {
                            ennovo = this.StartDevice.EnalbeCycleIRSingleParam;
                        }
                        var win = new WinCycleIR(ennovo);
                        win.StartType = this.StartType;
                        win.IsReadOnly = this.IsReadOnly;
                        var cycT = item.ObjectValue as CycleIRParam;
                        if (cycT != null)
                        {
                            // The stored parameter's fields are copied into the dialog one by one;
                            // the dialog is not given the object itself.
                            win.IrValue = cycT.CycleIRValue;
                            win.AuxDiffVolt = cycT.DiffVolt;
                            win.MainAuxDiffVolt = cycT.MainAuxDiffVolt;
                            win.DiffCurr = cycT.DiffCurr;
                            win.CurrSection = cycT.CurrSection;

                        }

                        if (win.ShowDialog() == true)
                        {
                            // On OK a new `CycleIRParam` is built from the dialog's fields, using
                            // the current runtime unit settings, and replaces the stored object
                            // instead of changing it.
                            var cycIR = new Steps.CycleIRParam();
                            cycIR.SysUnit = RuntimeData.SysConfig.SysUnit;
                            cycIR.CycleIRValue = win.IrValue;
                            cycIR.DiffVolt = win.AuxDiffVolt;
                            cycIR.MainAuxDiffVolt = win.MainAuxDiffVolt;
                            cycIR.DiffCurr = win.DiffCurr;
                            cycIR.CurrSection = win.CurrSection;
                            item.ObjectValue = cycIR;
                        }


                    }

                }),null);
            }
        }

        /// <summary>
        /// 属性变化事件
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            System.ComponentModel.PropertyChangedEventHandler val = this.PropertyChanged;
            if (val != null)
            {
                val(this, eventArgs);
            }
        }
    }
}
