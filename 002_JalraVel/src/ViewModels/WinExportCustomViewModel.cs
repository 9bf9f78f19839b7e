/*
 * Lets the user edit a custom report export configuration for either an Excel export or a text/CSV
 * export, working on a clone of the CustomReportParam passed in. The constructor stores the start
 * type, optional file and mode, then InitParam turns the parameter's lists and dictionaries into
 * bindable row collections. The view edits those rows directly, through the move commands
 * (reordering) and the curve commands (adding and removing curves). SaveConfig then writes the
 * rows back into ReportParam, so the caller must call SaveConfig before reading ReportParam to get
 * the edited values. When a file is supplied, its capabilities narrow which cycle and aux entries
 * are offered.
 */
using JalraVel.Models;
using JalraVel.Views;
using Common;
using Common.Nda;
using Common.Resource;
using Infrastructure.Core;
using PropertyChanged;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using WpfCommon;
using static Common.Nda.Curve;

namespace JalraVel.ViewModels
{
    public class WinExportCustomViewModel:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Changes filtering in InitParam: UChart265 hides the _Bit_2_.._Bit_9_ cycle columns, and
        /// the value is passed on to the add-curve dialog.
        /// </summary>
        public WinStartType StartType { get; set; } = WinStartType.Normal;
        /// <summary>
        ///  报表配置参数
        /// </summary>
        public CustomReportParam ReportParam { get; private set; }
        /// <summary>
        ///  Excel配置项表集
        /// </summary>
        public ObservableCollection<ExportCustomExcelSetModel> ExcelSetList { get; set; }
        /// <summary>
        ///  通道信息集
        /// </summary>
        public ObservableCollection<ExportCustomChlInfoModel> ChlInfoSetList { get; set; }
        /// <summary>
        ///  循环选择集
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> CycleSetList { get; set; }
        /// <summary>
        /// Row targeted by CycleSelectUpCmd and CycleSelectDownCmd; each move command reassigns it
        /// so the moved row stays selected.
        /// </summary>
        public ExportCustomAxisTypeModel SelectCycleSet { get; set; }
        /// <summary>
        ///  工步选择集
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> StepSetList { get; set; }
        /// <summary>
        /// Row targeted by StepSelectUpCmd and StepSelectDownCmd.
        /// </summary>
        public ExportCustomAxisTypeModel SelectStepSet { get; set; }
        /// <summary>
        ///  记录选择集
        /// </summary>
        public ObservableCollection<ExportCustomAxisTypeModel> RecordSetList { get; set; }
        /// <summary>
        /// Row targeted by RecordSelectUpCmd and RecordSelectDownCmd.
        /// </summary>
        public ExportCustomAxisTypeModel SelectRecordSet { get; set; }
        /// <summary>
        ///  曲线集
        /// </summary>
        public ObservableCollection<ExportCustomCurveModel> CurveSetList { get; set; }
        /// <summary>
        ///  辅助通道集
        /// </summary>
        public ObservableCollection<ExportCustomAuxModel> AuxSetList { get; set; }
        /// <summary>
        ///  通道信息全选
        /// </summary>
        public bool ChlInfoSelectAll { get; set; }
        /// <summary>
        ///  循环全选
        /// </summary>
        public bool CycleSelectAll { get; set; }
        /// <summary>
        ///  工步全选
        /// </summary>
        public bool StepSelectAll { get; set; }
        /// <summary>
        ///  记录全选
        /// </summary>
        public bool RecordSelectAll { get; set; }
        /// <summary>
        ///  辅助通道全选
        /// </summary>
        public bool AuxSelectAll { get; set; }
        /// <summary>
        ///  工步数量最大值
        /// </summary>
        public int MaxStepCount { get; set; } = int.MaxValue;
        /// <summary>
        ///  工步类型长度最大长度
        /// </summary>
        public int MaxStepLenght { get; set; } = 10;
        /// <summary>
        ///  外部循环最大值
        /// </summary>
        public uint CycleMax { get; set; } = int.MaxValue;
        /// <summary>
        ///  外部循环最大长度
        /// </summary>
        public int CycleMaxLength { get; set; } = 10;


        /// <summary>
        ///  当前是否是设置Excel
        /// </summary>
        public bool IsCustomExcel { get; set; } = true;
        /// <summary>
        ///  当前设置页签标题
        /// </summary>
        public string ExcelTabHeader
        {
            // Computed only from IsCustomExcel; nothing else feeds it.
            get
            {
                if (IsCustomExcel)
                    return Common.Resource.Resource.excelSett;
                else
                    return Common.Resource.Resource.csvSet;
            }
        }
        /// <summary>
        ///  当前选中的txt类型
        /// </summary>
        public int TxtType { get; set; }

        /// <summary>
        ///  当前是否为DigitalOne,三个数字
        /// </summary>
        public bool Is9s { get; set; }

        /// <summary>
        /// Optional source file. When it is null, List2 is kept, Is9s stays false and the aux list
        /// falls back to the static catalog.
        /// </summary>
        private Common.Nda.IBTSFile _file;
        /// <summary>
        /// Field assignment must finish before InitParam runs, because InitParam reads
        /// IsCustomExcel, StartType, _file and Is9s.
        /// </summary>
        public WinExportCustomViewModel(CustomReportParam customReportParam, WinStartType startType = WinStartType.Normal, Common.Nda.IBTSFile file = null, bool isExcel = true)
        {
            // Edits go to the result of Clone() rather than the caller's object, so the caller's
            // parameter is untouched by this view model.
            ReportParam = customReportParam.Clone();
            StartType = startType;
            _file = file;
            IsCustomExcel = isExcel;
            // Is9s is only derived here, so without a file it keeps its default of false during
            // initialisation.
            if (_file != null)
            {
                Is9s = _file.Is9s();
            }
            InitParam();
        }
        /// <summary>
        ///  初始化配置编辑
        /// </summary>
        private void InitParam()
        {
            // HasUnit is forced on every time the dialog opens, whatever the saved value was.
            ReportParam.HasUnit = true;

            // In text mode the enum CustomTxtType is exposed as an int for binding. SaveConfig
            // casts it back to Curve.DataType.
            if (!IsCustomExcel)
            {
                TxtType = (int)ReportParam.CustomTxtType;
            }
            // ExcelSetList, ChlInfoSetList and CurveSetList are built only in Excel mode and stay
            // null otherwise. SaveConfig touches them only under the same condition.
            if (IsCustomExcel)
            {
                ExcelSetList = new ObservableCollection<ExportCustomExcelSetModel>();
                // Each row's Name is the localized resource text. SaveConfig matches rows back to
                // ReportParam fields by comparing Name with these same resource strings, so the
                // names and the table/flag pairs must stay in step.
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.ChlInfo, Value = ReportParam.ChlInfoTableName, IsChecked = ReportParam.HasChlInfo });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.cycleLayer, Value = ReportParam.CycleTableName, IsChecked = ReportParam.HasCycle });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.stepLayer, Value = ReportParam.StepTableName, IsChecked = ReportParam.HasStep });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.recordLayer, Value = ReportParam.RecordTableName, IsChecked = ReportParam.HasRecord });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.curve, Value = ReportParam.CurveTableName, IsChecked = ReportParam.HasCurve });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.auxChl, Value = ReportParam.AuxTableName, IsChecked = ReportParam.HasAux });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.log, Value = ReportParam.LogTableName, IsChecked = ReportParam.HasLog });
                ExcelSetList.Add(new ExportCustomExcelSetModel() { Name = Common.Resource.Resource.freeData, Value = ReportParam.FreeTableName, IsChecked = ReportParam.HasFree });

                ChlInfoSetList = new ObservableCollection<ExportCustomChlInfoModel>();
                // Channel-info rows come from the full static catalog, not from the saved list, so
                // every option appears, checked if ReportParam.ListChlInfo already contains it.
                foreach (var item in CustomReportParam.AllChlInfo)
                {
                    // Cycle, Step and Record are never offered as channel-info rows. Because
                    // SaveConfig rebuilds ListChlInfo only from these rows, those three values
                    // cannot survive a save.
                    if (item == CustomReportParam.ChlInfo.Cycle || item == CustomReportParam.ChlInfo.Step || item == CustomReportParam.ChlInfo.Record)
                        continue;
                    ChlInfoSetList.Add(new ExportCustomChlInfoModel() { IsSelect = ReportParam.ListChlInfo.Contains(item), ChlInfo = item, DisplayText = CustomReportParam.Text(item) });

                }

                // The select-all box starts checked only if every row is selected. All() on an
                // empty list gives true.
                ChlInfoSelectAll = ChlInfoSetList.All(item => item.IsSelect);
                // Curves are wrapped around clones, so deleting or editing rows does not change
                // ReportParam.ListCurve until SaveConfig copies them back.
                CurveSetList = new ObservableCollection<ExportCustomCurveModel>(); foreach (var item in ReportParam.ListCurve)
                {
                    CurveSetList.Add(new ExportCustomCurveModel(item.Clone()));
                }
            }
            // Defaults to true with no file, so List2 stays available. With a file, it is whatever
            // HasCustomAuxType reports for MAXListNumber.
            bool hasList2 = true;
            if (_file != null)
            {
                hasList2 = _file.HasCustomAuxType(Unit.type.MAXListNumber);
                _file.HasCustomAuxType(Unit.type.Refint);
            }
            // Cycle rows are built in two passes. The first keeps the saved order from
            // ListAllCycleDisplay. The second appends catalog axes not yet in that saved order.
            // Example: saved [A, C] with catalog [A, B, C, D] gives rows A, C, B, D.
            CycleSetList = new ObservableCollection<ExportCustomAxisTypeModel>();
            foreach (var item in ReportParam.ListAllCycleDisplay)
            {
                if (item == AxisType.List2 && !hasList2)
                {
                    continue;
                }
                // The range test relies on the enum's numeric order: every AxisType from _Bit_2_
                // through _Bit_9_ inclusive is dropped in the UChart265 start type.
                if (StartType == WinStartType.UChart265 && item >= AxisType._Bit_2_ && item <= AxisType._Bit_9_)
                {
                    continue;
                }
                // Custom holds a user-defined column title; an empty string means no override was
                // saved for this axis.
                string custom = string.Empty;
                if (ReportParam.DicCycleDisplayTitle.ContainsKey(item))
                {
                    custom = ReportParam.DicCycleDisplayTitle[item];
                }
                // IsChecked reflects membership in ListCycleDisplay (the chosen columns), while
                // row position reflects ListAllCycleDisplay (the full ordering).
                CycleSetList.Add(new ExportCustomAxisTypeModel() { IsChecked = ReportParam.ListCycleDisplay.Contains(item), AxisType = item, Name = Curve.Text(item), Custom = custom });
            }
            // This second pass repeats the List2 and UChart265 filters, so a hidden axis cannot
            // come back through the catalog.
            foreach (var item in Curve.AllCustomCycleAxis)
            {
                if (item == AxisType.List2 && !hasList2)
                {
                    continue;
                }

                if (StartType == WinStartType.UChart265 && item >= AxisType._Bit_2_ && item <= AxisType._Bit_9_)
                {
                    continue;
                }
                // This skips axes already added in the first pass, so no axis appears twice.
                if (!ReportParam.ListAllCycleDisplay.Contains(item))
                {
                    string custom = string.Empty;
                    if (ReportParam.DicCycleDisplayTitle.ContainsKey(item))
                    {
                        custom = ReportParam.DicCycleDisplayTitle[item];
                    }
                    CycleSetList.Add(new ExportCustomAxisTypeModel() { IsChecked = ReportParam.ListCycleDisplay.Contains(item), AxisType = item, Name = Curve.Text(item), Custom = custom });
                }
            }
            // Computed after both passes so it covers the complete row set.
            this.CycleSelectAll = CycleSetList.All(item => item.IsChecked);


            // Step rows use the same two-pass order as cycle rows, but with no UChart265 bit-range
            // filter.
            StepSetList = new ObservableCollection<ExportCustomAxisTypeModel>();
            foreach (var item in ReportParam.ListAllStepDisplay)
            {
                // List2 is skipped in the saved-order pass only when it is not available, so its
                // saved position is kept when hasList2 is true.
                if (item == AxisType.List2 && !hasList2)
                {
                    continue;
                }
                string custom = string.Empty;
                if (ReportParam.DicStepDisplayTitle.ContainsKey(item))
                {
                    custom = ReportParam.DicStepDisplayTitle[item];
                }
                StepSetList.Add(new ExportCustomAxisTypeModel() { IsChecked = ReportParam.ListStepDisplay.Contains(item), AxisType = item, Name = Curve.Text(item), Custom = custom });
            }
            // Appends step catalog axes missing from the saved order, again skipping List2 when it
            // is unavailable.
            foreach (var item in Curve.AllCustomStepAxis)
            {
                if (item == AxisType.List2 && !hasList2)
                {
                    continue;
                }
                if (!ReportParam.ListAllStepDisplay.Contains(item))
                {
                    string custom = string.Empty;
                    if (ReportParam.DicStepDisplayTitle.ContainsKey(item))
                    {
                        custom = ReportParam.DicStepDisplayTitle[item];
                    }
                    StepSetList.Add(new ExportCustomAxisTypeModel() { IsChecked = ReportParam.ListStepDisplay.Contains(item), AxisType = item, Name = Curve.Text(item), Custom = custom });
                }
            }
            this.StepSelectAll = StepSetList.All(item => item.IsChecked);

            // Record rows follow the same two-pass order. P and Seq are excluded in both passes,
            // so they are never shown and are dropped from the saved lists on the next save.
            RecordSetList = new ObservableCollection<ExportCustomAxisTypeModel>();
            foreach (var item in ReportParam.ListAllDetailDisplay)
            {
                if (item == AxisType.P || item == AxisType.Seq)
                {
                    continue;
                }
                string custom = string.Empty;
                if (ReportParam.DicDetailDisplayTitle.ContainsKey(item))
                {
                    custom = ReportParam.DicDetailDisplayTitle[item];
                }
                RecordSetList.Add(new ExportCustomAxisTypeModel() { IsChecked = ReportParam.ListDetailDisplay.Contains(item), AxisType = item, Name = Curve.Text(item), Custom = custom });
            }
            // Appends detail-axis catalog entries not yet in ListAllDetailDisplay, with the same
            // P/Seq exclusion.
            foreach (var item in Curve.AllDetailAxis)
            {
                if (item == AxisType.P || item == AxisType.Seq)
                {
                    continue;
                }
                if (!ReportParam.ListAllDetailDisplay.Contains(item))
                {
                    string custom = string.Empty;
                    if (ReportParam.DicDetailDisplayTitle.ContainsKey(item))
                    {
                        custom = ReportParam.DicDetailDisplayTitle[item];
                    }
                    RecordSetList.Add(new ExportCustomAxisTypeModel() { IsChecked = ReportParam.ListDetailDisplay.Contains(item), AxisType = item, Name = Curve.Text(item), Custom = custom });
                }
            }
            this.RecordSelectAll = RecordSetList.All(item => item.IsChecked);

            // Aux rows are not reorderable. Only their checked state is edited.
            AuxSetList = new ObservableCollection<ExportCustomAuxModel>();
            List<Common.AuxDataType.DataType> listDataType = new List<Common.AuxDataType.DataType>();
            // With a file, the candidate types are the ones GetAllDisplayAuxDataType returns for
            // it.
            if (_file != null)
            {
                listDataType = Common.AuxDataType.GetAllDisplayAuxDataType(_file, null);
            }
            else
            {
                // Without a file, the full static catalog is used. Scan is added only when Is9s is
                // set and the catalog lacks it.
                listDataType.AddRange(Common.AuxDataType.AllDataType);
                if (Is9s && !listDataType.Contains(Common.AuxDataType.DataType.Scan))
                {
                    listDataType.Add(Common.AuxDataType.DataType.Scan);
                }
            }
            foreach (var item in listDataType)
            {
                // When Is9s is set, every candidate type gets a row. Otherwise only RefTemp and
                // SpTemp1 are offered.
                if (Is9s || item == Common.AuxDataType.DataType.RefTemp || item == Common.AuxDataType.DataType.SpTemp1)
                {
                    AuxSetList.Add(new ExportCustomAuxModel() { IsChecked = ReportParam.ListAuxDataType.Contains(item), DataType = item });
                }
            }
            // Checked state comes from ReportParam.ListAuxDataType; types without a row keep
            // whatever membership they had.
            AuxSelectAll = AuxSetList.All(item => item.IsChecked);
        }

 
        /// <summary>
        ///  通道信息选择全选更改处理
        /// </summary>
        private void ChlInfoSelectAllChanged()
        {
            // The null guard matters because ChlInfoSetList is never created in text mode.
            if (ChlInfoSetList != null)
            {
                foreach (var item in ChlInfoSetList)
                {
                    item.IsSelect = ChlInfoSelectAll;
                }
            }
        }
        /// <summary>
        ///  循环层级选择全选更改处理
        /// </summary>
        private void CycleSelectAllChanged()
        {
            // Pushes the select-all value onto every cycle row. Unchecking select-all therefore
            // clears all rows, not only those it had set.
            if (CycleSetList != null)
            {
                foreach (var item in CycleSetList)
                {
                    item.IsChecked = CycleSelectAll;
                }
            }
        }
        /// <summary>
        ///  工步层级选择全选更改处理
        /// </summary>
        private void StepSelectAllChanged()
        {
            // Same broadcast as for cycles, applied to every step row.
            if (StepSetList != null)
            {
                foreach (var item in StepSetList)
                {
                    item.IsChecked = StepSelectAll;
                }
            }
        }
        /// <summary>
        ///  记录层级选择全选更改处理
        /// </summary>
        private void RecordSelectAllChanged()
        {
            // Same broadcast, applied to every record row.
            if (RecordSetList != null)
            {
                foreach (var item in RecordSetList)
                {
                    item.IsChecked = RecordSelectAll;
                }
            }
        }
        /// <summary>
        ///  辅助通道选择全选更改处理
        /// </summary>
        private void AuxSelectAllChanged()
        {
            // Same broadcast, applied to every aux row.
            if (AuxSetList != null)
            {
                foreach (var item in AuxSetList)
                {
                    item.IsChecked = AuxSelectAll;
                }
            }
        }

        /// <summary>
        ///  保存配置
        /// </summary>
        public void SaveConfig()
        {
            // Converts the bound int back to the enum. An int outside the enum's defined values
            // would still cast without error.
            if (!IsCustomExcel)
            {
                ReportParam.CustomTxtType = (Common.Nda.Curve.DataType)TxtType;
            }
            //# Excel 内容
            if (IsCustomExcel)
            {
                // Each row is routed by comparing its localized Name with the resource strings
                // used in InitParam. The continue statements stop later comparisons once a row has
                // matched.
                foreach (var item in ExcelSetList)
                {
                    if (item.Name == Common.Resource.Resource.ChlInfo)
                    {
                        ReportParam.ChlInfoTableName = item.Value;
                        ReportParam.HasChlInfo = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.cycleLayer)
                    {
                        ReportParam.CycleTableName = item.Value;
                        ReportParam.HasCycle = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.stepLayer)
                    {
                        ReportParam.StepTableName = item.Value;
                        ReportParam.HasStep = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.recordLayer)
                    {
                        ReportParam.RecordTableName = item.Value;
                        ReportParam.HasRecord = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.curve)
                    {
                        ReportParam.CurveTableName = item.Value;
                        ReportParam.HasCurve = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.auxChl)
                    {
                        ReportParam.AuxTableName = item.Value;
                        ReportParam.HasAux = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.log)
                    {
                        ReportParam.LogTableName = item.Value;
                        ReportParam.HasLog = item.IsChecked;
                        continue;
                    }
                    if (item.Name == Common.Resource.Resource.freeData)
                    {
                        ReportParam.FreeTableName = item.Value;
                        ReportParam.HasFree = item.IsChecked;
                    }
                }

                // ListChlInfo is rebuilt from scratch, so it ends up holding exactly the selected
                // rows, in row order.
                ReportParam.ListChlInfo.Clear();
                foreach (var item in ChlInfoSetList)
                {
                    if (item.IsSelect)
                    {
                        ReportParam.ListChlInfo.Add(item.ChlInfo);
                    }
                }
                // Curves are copied back as fresh clones, so ReportParam does not share CurveParam
                // instances with the rows.
                ReportParam.ListCurve.Clear();
                foreach (var item in CurveSetList)
                {
                    ReportParam.ListCurve.Add(item.CurveParam.Clone());
                }
            }

            //# 循环数据
            ReportParam.ListCycleDisplay.Clear();
            // All three cycle collections are cleared and rebuilt from the rows. The row order,
            // including any moves made with the up/down commands, becomes the new saved order.
            ReportParam.ListAllCycleDisplay.Clear();
            ReportParam.DicCycleDisplayTitle.Clear();
            foreach (var item in CycleSetList)
            {
                if (item.IsChecked)
                {
                    ReportParam.ListCycleDisplay.Add(item.AxisType);
                }
                ReportParam.ListAllCycleDisplay.Add(item.AxisType);
                // Blank or whitespace-only titles leave no dictionary entry, and kept titles are
                // trimmed; for example "  Cap  " is stored as "Cap".
                if (!string.IsNullOrWhiteSpace(item.Custom))
                {
                    ReportParam.DicCycleDisplayTitle[item.AxisType] = item.Custom.Trim();
                }
            }
            //# 工步数据
            ReportParam.ListStepDisplay.Clear();
            // Step collections are rebuilt the same way: checked axes, full order and trimmed
            // custom titles.
            ReportParam.ListAllStepDisplay.Clear();
            ReportParam.DicStepDisplayTitle.Clear();
            foreach (var item in StepSetList)
            {
                if (item.IsChecked)
                {
                    ReportParam.ListStepDisplay.Add(item.AxisType);
                }
                ReportParam.ListAllStepDisplay.Add(item.AxisType);
                if (!string.IsNullOrWhiteSpace(item.Custom))
                {
                    ReportParam.DicStepDisplayTitle[item.AxisType] = item.Custom.Trim();
                }
            }
            //# 记录数据
            ReportParam.ListDetailDisplay.Clear();
            // Record collections are rebuilt the same way. P and Seq are absent because InitParam
            // never created rows for them.
            ReportParam.ListAllDetailDisplay.Clear();
            ReportParam.DicDetailDisplayTitle.Clear();
            foreach (var item in RecordSetList)
            {
                if (item.IsChecked)
                {
                    ReportParam.ListDetailDisplay.Add(item.AxisType);
                }
                ReportParam.ListAllDetailDisplay.Add(item.AxisType);
                if (!string.IsNullOrWhiteSpace(item.Custom))
                {
                    ReportParam.DicDetailDisplayTitle[item.AxisType] = item.Custom.Trim();
                }
            }
            //# 辅助通道
            foreach (var item in AuxSetList)
            {
                // Unlike the other lists, ListAuxDataType is patched in place rather than cleared.
                // Types without a row keep their saved state, and the Contains checks stop
                // duplicates from being added.
                if (item.IsChecked)
                {
                    if (!ReportParam.ListAuxDataType.Contains(item.DataType))
                    {
                        ReportParam.ListAuxDataType.Add(item.DataType);
                    }
                }
                else
                {
                    if (ReportParam.ListAuxDataType.Contains(item.DataType))
                    {
                        ReportParam.ListAuxDataType.Remove(item.DataType);
                    }
                }
            }
        }

        /// <summary>
        ///  循环向上的命令
        /// </summary>
        public ICommand CycleSelectUpCmd
        {
            get
            {
                // Each access of the getter returns a new RelayCommand; the command itself keeps
                // no state.
                return new RelayCommand(() =>
                {
                    if (SelectCycleSet == null)
                    {
                        return;
                    }
                    int idx = CycleSetList.IndexOf(SelectCycleSet);
                    // Stops at the top row, and also when the selected row is not in the list,
                    // since IndexOf then returns -1.
                    if (idx <= 0)
                    {
                        return;
                    }
                    // The reference is captured before Remove, so the same instance can be
                    // reinserted. Example: rows [A, B, C] with B selected (idx 1) become [B, A,
                    // C].
                    ExportCustomAxisTypeModel selModel = SelectCycleSet;
                    CycleSetList.Remove(SelectCycleSet);
                    CycleSetList.Insert(idx - 1, selModel);
                    // Reselecting the moved row lets the user keep pressing the button to move it
                    // further.
                    SelectCycleSet = CycleSetList[idx - 1];
                });
            }

        }
        /// <summary>
        ///  循环向下的命令
        /// </summary>
        public ICommand CycleSelectDownCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (SelectCycleSet == null)
                    {
                        return;
                    }
                    int idx = CycleSetList.IndexOf(SelectCycleSet);
                    // Stops at the last row, so idx + 1 is always a valid insert position after
                    // the removal.
                    if (idx >= CycleSetList.Count - 1)
                    {
                        return;
                    }
                    ExportCustomAxisTypeModel selModel = SelectCycleSet;
                    CycleSetList.Remove(SelectCycleSet);
                    CycleSetList.Insert(idx + 1, selModel);
                    SelectCycleSet = CycleSetList[idx + 1];
                });
            }
        }

        /// <summary>
        ///  工步向上的命令
        /// </summary>
        public ICommand StepSelectUpCmd
        {
            get
            {
                // Moves the selected step row up by one, using the same remove-and-insert steps as
                // the cycle command.
                return new RelayCommand(() =>
                {
                    if (SelectStepSet == null)
                    {
                        return;
                    }
                    int idx = StepSetList.IndexOf(SelectStepSet);
                    if (idx <= 0)
                    {
                        return;
                    }
                    ExportCustomAxisTypeModel selModel = SelectStepSet;
                    StepSetList.Remove(SelectStepSet);
                    StepSetList.Insert(idx - 1, selModel);
                    SelectStepSet = StepSetList[idx - 1];
                });
            }

        }
        /// <summary>
        ///  工步向下的命令
        /// </summary>
        public ICommand StepSelectDownCmd
        {
            get
            {
                // Moves the selected step row down by one, stopping at the last row.
                return new RelayCommand(() =>
                {
                    if (SelectStepSet == null)
                    {
                        return;
                    }
                    int idx = StepSetList.IndexOf(SelectStepSet);
                    if (idx >= StepSetList.Count - 1)
                    {
                        return;
                    }
                    ExportCustomAxisTypeModel selModel = SelectStepSet;
                    StepSetList.Remove(SelectStepSet);
                    StepSetList.Insert(idx + 1, selModel);
                    SelectStepSet = StepSetList[idx + 1];
                });
            }
        }

        /// <summary>
        /// 记录向上的命令
        /// </summary>
        public ICommand RecordSelectUpCmd
        {
            get
            {
                // Moves the selected record row up by one, stopping at the top row.
                return new RelayCommand(() =>
                {
                    if (SelectRecordSet == null)
                    {
                        return;
                    }
                    int idx = RecordSetList.IndexOf(SelectRecordSet);
                    if (idx <= 0)
                    {
                        return;
                    }
                    ExportCustomAxisTypeModel selModel = SelectRecordSet;
                    RecordSetList.Remove(SelectRecordSet);
                    RecordSetList.Insert(idx - 1, selModel);
                    SelectRecordSet = RecordSetList[idx - 1];
                });
            }

        }
        /// <summary>
        ///  记录向下的命令
        /// </summary>
        public ICommand RecordSelectDownCmd
        {
            get
            {
                // Moves the selected record row down by one, stopping at the last row.
                return new RelayCommand(() =>
                {
                    if (SelectRecordSet == null)
                    {
                        return;
                    }
                    int idx = RecordSetList.IndexOf(SelectRecordSet);
                    if (idx >= RecordSetList.Count - 1)
                    {
                        return;
                    }
                    ExportCustomAxisTypeModel selModel = SelectRecordSet;
                    RecordSetList.Remove(SelectRecordSet);
                    RecordSetList.Insert(idx + 1, selModel);
                    SelectRecordSet = RecordSetList[idx + 1];
                });
            }
        }

        /// <summary>
        ///  曲线删除
        /// </summary>
        public ICommand CurverDeleteCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Refuses to delete when one curve or fewer remains, so at least one curve is
                    // always kept.
                    if (CurveSetList?.Count <= 1)
                    {
                        return;
                    }
                    // Only the first row with IsSelect is removed, even if several rows are
                    // marked.
                    var item = CurveSetList.Where(v=>v.IsSelect).FirstOrDefault();
                    if (item == null)
                    {
                        return;
                    }
                    CurveSetList.Remove(item);

                });
            }
        }
        /// <summary>
        ///  曲线添加
        /// </summary>
        public ICommand CurverAddCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // InitXAxis is called before the dialog opens so the axis options exist when
                    // the dialog binds.
                    WinAddCurveViewModel viewModel = new WinAddCurveViewModel(_file,StartType);
                    viewModel.InitXAxis();
                    // The dialog edits cloned rows, so cancelling leaves CurveSetList unchanged.
                    ObservableCollection<ExportCustomCurveModel> list = new ObservableCollection<ExportCustomCurveModel>();
                    foreach (var item in CurveSetList)
                    {
                        list.Add(new ExportCustomCurveModel(item.CurveParam.Clone()));
                    }
                    // A blank CurveParam is appended and preselected as the one to edit in the
                    // dialog.
                    ExportCustomCurveModel model = new ExportCustomCurveModel(new CurveParam()) { IsSelect = true };
                    list.Add(model);
                    viewModel.CurveSetList = list;
                    viewModel.SelectAdvCurve = model;
                    WinAddCurve win = new WinAddCurve();
                    win.DataContext = viewModel;
                    // ShowDialog blocks until the window closes. Only an explicit true result
                    // applies the changes; false or null discards them.
                    var result = win.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        // On confirmation the list is replaced, not merged, with clones of the
                        // dialog's curves.
                        CurveSetList.Clear();
                        foreach (var item in viewModel.CurveSetList)
                        {
                            // Curves with no Y lines are dropped, so the blank starter curve
                            // disappears unless the user gave it at least one Y line.
                            if (item.CurveParam.ListYLine.Count > 0)
                            {
                                CurveSetList.Add(new ExportCustomCurveModel(item.CurveParam.Clone()));
                            }
                        }
                    }
                });
            }
        }

    }
}
