/*
 * Core of the step editor view model. The constructor picks the step-manager directory, lists its
 * groups and step files, either loads the given step or starts a new one, and records the first
 * undo state. Commands wrap file dialogs and file-system work on that directory and on the
 * clipboard. Each logs exceptions instead of throwing, and most are disabled while isReadOnly is
 * set. Step-table edits change StepItemList and then call RefreshStepIndex, ReCalculateIfToParent
 * and RefreshFirstIf in that order before marking the step modified, rechecking errors and
 * recording undo. Undo snapshots are deep copies of the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using Infrastructure.Utils;
using Microsoft.Win32;
using WpfCommon;
using WpfCommon.Service;
using BTSService.Services;
using WpfCommon.Models;
using WpfCommon.Models.NetComm;
using WpfCommon.Models.Step;
using JalraVel.ViewModels;
using WpfControl.Global;
using WpfControl.Utils;
using WpfStep.Helpers;
using Step = Common.Step;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 工步编辑器: 构造, 属性通知, 打开/新建/保存/另存工步文件, 启动
    /// </summary>
    public partial class WinStepEditerViewModel
    {
        [NonSerialized]
        private PropertyChangedEventHandler bks;

        private ThreadSafeObservableCollection<StepItemModel> bjl;
        private StepItemModel bjm;
        private bool bjn;
        private int bjo;
        private bool bjp;
        private bool bjq;
        private bool bjr;
        private bool bjs;
        private bool bjt;
        private bool bju;
        private string bjv;
        private bool bjw;
        private bool bjx;
        private List<StepItemModel> bjy;
        private UcUserLoginViewModel bhi;
        private string bhk;
        private float bhr;
        private List<StepErrorItemModel> bhw;
        private GlobalStepParam bhx;
        private Unit.UnitIndex bib;
        private bool bii;
        private ObservableCollection<DBCModel> bkm = new ObservableCollection<DBCModel>();
        private DBCModel bkn;
        private ObservableCollection<CommonItemModel> bko = new ObservableCollection<CommonItemModel>();
        private string bkp;
        private string bkq;
        private ObservableCollection<CommonItemModel> bkr = new ObservableCollection<CommonItemModel>();

        private SMBUS _smbus = new SMBUS();
        private List<float> currRangeList;
        private bool isShowDetail;
        private WpfCommon.StepViewType _stepListShowType = WpfCommon.StepViewType.Standard;
        private readonly DbcView dbcView = new DbcView();
        private readonly ViewSMBUS smbusView = new ViewSMBUS();

        /// <summary>
        /// 粘贴时目标已有同名文件: 是=覆盖, 否=另存副本, 取消=跳过
        /// </summary>
        private Dictionary<MessageBoxResult, string> MsgConfig => new Dictionary<MessageBoxResult, string>
        {
            { MessageBoxResult.Yes, Resource.Cover },
            { MessageBoxResult.No, Resource.copy },
            { MessageBoxResult.Cancel, Resource.skip },
        };

        private readonly object loadstepSyncLock = new object();
        private List<Common.DBC> _listDbc = new List<Common.DBC>();
        /// <summary>
        /// Holds the step given to the constructor until OnStartStep replaces it with a step
        /// rebuilt from the current rows.
        /// </summary>
        private Common.Step _startStep;
        private ObservableCollection<StepModel> _stepFiles = new ObservableCollection<StepModel>();

        /// <summary>
        /// Chains with all nulls, which means a new empty step, an empty current-range list and no
        /// channel.
        /// </summary>
        public WinStepEditerViewModel()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// step 为要显示的工步(为空时新建), currRangeList 为通道的电流量程, channel 为工步所属的通道(可为空)
        /// </summary>
        public WinStepEditerViewModel(Step step, List<float> currRangeList, Channel channel)
        {
            // Uses the configured StepManagerDir, or a "Step" folder next to the executable when
            // there is no config or the setting is blank.
            RootPath = RuntimeData.SysConfig == null || string.IsNullOrWhiteSpace(RuntimeData.SysConfig.sysSet.StepManagerDir)
                ? Path.Combine(BTS.ExePath(), "Step") : RuntimeData.SysConfig.sysSet.StepManagerDir;
            _rootNode = new StepModel { IsGroup = true, Name = Path.GetFileName(RootPath), FullPath = RootPath };
            CurrentChannel = channel;
            // A null range list becomes an empty list, so later range checks never see null.
            CurrRangeList = currRangeList ?? new List<float>();
            bjl = new ThreadSafeObservableCollection<StepItemModel>();
            bjy = new List<StepItemModel>();
            bhw = new List<StepErrorItemModel>();
            bhx = new GlobalStepParam();
            // The undo manager works only through these two callbacks, which snapshot and restore
            // StepItemList, EditingStep and IsShowDetail.
            _undoManager = new UndoManager(GetUndoStatus, SetUndoStatus);
            // The file tree is loaded before any step, so the tree is filled even when the step
            // fails to load.
            LoadStepFiles();
            if (step != null)
            {
                _startStep = step;
                // This node has a name but no FullPath, so the first Save goes through
                // AddToStepManager instead of overwriting a file.
                EditingStep = new StepModel { Name = step.StepFileName };
                LoadStep(step);
            }
            else
            {
                NewStep();
            }
            // Recorded after loading, so the first undo state is the opened or new step rather
            // than an empty table.
            _undoManager.RecordStatus();
        }

        /// <summary>
        /// 工步所属的通道
        /// </summary>
        public Channel CurrentChannel { get; set; }

        /// <summary>
        /// 子工步交给它编辑(复位、流程图视图)
        /// </summary>
        public ISubStep SubStepParent
        {
            get { return _subStepOwner; }
            set { _subStepOwner = value; }
        }

        /// <summary>
        /// 工步管理目录下的工步组与工步文件
        /// </summary>
        public ObservableCollection<StepModel> StepFiles
        {
            get { return _stepFiles; }
            set
            {
                _stepFiles = value;
                OnPropertyChanged(nameof(StepFiles));
            }
        }

        public StepModel SelectedNode
        {
            get { return _selectedNode; }
            set
            {
                // Skips both the assignment and the notification when the same node is selected
                // again.
                if (Equals(_selectedNode, value))
                    return;
                _selectedNode = value;
                OnPropertyChanged(nameof(SelectedNode));
            }
        }

        /// <summary>
        /// 自定义变量分组(DBC/SMBUS 信号组成)
        /// </summary>
        public Grouping CusVarGroup { get; set; } = new Grouping();

        /// <summary>
        /// DBC/SMBUS 条件可选的信号: 信号名 -> (单位, 注释)
        /// </summary>
        public Dictionary<string, Tuple<string, string>> ListDbcIfStr { get; set; } = new Dictionary<string, Tuple<string, string>>();
        public Dictionary<string, Tuple<string, string>> ListSmbusIfStr { get; set; } = new Dictionary<string, Tuple<string, string>>();

        /// <summary>
        /// 界面上多选的 DBC、DBC 信号与 SMBUS 行
        /// </summary>
        public List<DBCModel> SelectedDBCItems { get; } = new List<DBCModel>();
        public List<CommonItemModel> SelectedCurrentDBC { get; } = new List<CommonItemModel>();
        public List<CommonItemModel> SelectedSmbusInfos { get; } = new List<CommonItemModel>();

        public bool IsViewTypeStepReset { get { return ViewType == StepEditerViewType.StepReset; } }
        public bool IsViewTypeSubStep { get { return ViewType == StepEditerViewType.SubStep; } }

        /// <summary>
        /// 左右两栏是否折叠, 左栏各块是否展开(窗口关闭时记下, 下次打开时恢复)
        /// </summary>
        public bool IsFlodLeft
        {
            get { return _isFlodLeft; }
            set { _isFlodLeft = value; OnPropertyChanged(nameof(IsFlodLeft)); }
        }

        public bool IsFlodRight
        {
            get { return _isflodRight; }
            set { _isflodRight = value; OnPropertyChanged(nameof(IsFlodRight)); }
        }

        /// <summary>
        /// 流程图视图是否显示(不显示时工步表在上)
        /// </summary>
        public bool IsShowFlowChart
        {
            get { return _isShowFlowChart; }
            set { _isShowFlowChart = value; OnPropertyChanged(nameof(IsShowFlowChart)); }
        }

        public bool IsExpandStepFile { get; set; } = true;
        public bool IsExpandedAutoBackup { get; set; }
        public bool IsExpandedChl { get; set; } = true;
        public bool IsExpandedDBC { get; set; }
        public bool IsExpandedSMBUS { get; set; }
        public bool IsExpandedMainChl { get; set; } = true;
        public bool IsExpandedAuxChl { get; set; }
        public bool IsExpandedTempBox { get; set; }
        public bool IsExpandedOther { get; set; }

        /// <summary>
        /// 窗口的视图: 表格或流程图(各窗口记下); 流程图时流程图盖在工步表上
        /// </summary>
        public WpfCommon.StepViewType StepShowType
        {
            // There is no backing field: the view type is derived from IsShowFlowChart, and
            // setting it changes that flag, which raises its own notification.
            get { return IsShowFlowChart ? WpfCommon.StepViewType.Flowchart : WpfCommon.StepViewType.Form; }
            set
            {
                IsShowFlowChart = value == WpfCommon.StepViewType.Flowchart;
                OnPropertyChanged(nameof(StepShowType));
            }
        }

        /// <summary>
        /// 在表格与流程图之间切换
        /// </summary>
        public void ChangedStepShowType()
        {
            // Toggles between table and flowchart; any other current value counts as table and
            // switches to flowchart.
            StepShowType = IsShowFlowChart ? WpfCommon.StepViewType.Form : WpfCommon.StepViewType.Flowchart;
        }

        /// <summary>
        /// 工步表的显示方式: 标准(每个条件一行)或多条件(连续的条件合为一行)
        /// </summary>
        public WpfCommon.StepViewType StepListShowType
        {
            get { return _stepListShowType; }
            set
            {
                // Returns early on an unchanged value, so setting the same mode does not reload
                // the rows.
                if (_stepListShowType == value)
                    return;
                _stepListShowType = value;
                OnStepShowTypeChanged();
                OnPropertyChanged(nameof(StepListShowType));
            }
        }

        /// <summary>
        /// 显示方式变了: 按新方式重新排出正在编辑的工步
        /// </summary>
        private void OnStepShowTypeChanged()
        {
            // _lastShowType keeps a repeated change notification from reloading the rows twice.
            if (_lastShowType == StepListShowType)
                return;
            _lastShowType = StepListShowType;
            if (StepItemList == null || StepItemList.Count == 0)
                return;
            // The modified flag is saved here and put back after the reload, so switching the
            // display mode leaves it as it was.
            bool modified = EditingStep != null && EditingStep.IsModified;
            // Rows are turned into a Step and loaded again, so the table is rebuilt in the new
            // layout from the same data.
            LoadStep(GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam));
            if (EditingStep != null)
                EditingStep.IsModified = modified;
        }

        /// <summary>
        /// 流程图: 可拖入的工步类型, 方框间距, 拖动中不参与排列的工步
        /// </summary>
        public ThreadSafeObservableCollection<StepTypeBoxData> FlowChartStepItems { get; set; }
        public double FlowChartMargin { get; set; } = 40;
        public List<StepItemModel> FlowDragExceptStepItemList { get; } = new List<StepItemModel>();

        /// <summary>
        /// 流程图各方框排好后; 工步表需重算列宽时
        /// </summary>
        public event EventHandler ChildAreaRefreshFinishedEvent;
        public event EventHandler ResetStepItemControlsWidth;

        private void SelectStepChanged()
        {
            SelectStepItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 只选中 item 一行
        /// </summary>
        public void SelectStep(StepItemModel item)
        {
            foreach (StepItemModel stepItem in StepItemList)
            {
                // Clears the selection on every other row, so exactly one row, or none when item
                // is null, stays selected.
                stepItem.IsSelected = stepItem == item;
            }
            SelectedStepItem = item;
        }

        public void SelectStep(int index)
        {
            // An index out of range is ignored and leaves the selection unchanged.
            if (index >= 0 && index < StepItemList.Count)
            {
                SelectStep(StepItemList[index]);
            }
        }

        /// <summary>
        /// 工步按表中次序编号, 条件行用所属工步的编号
        /// </summary>
        public void RefreshStepIndex()
        {
            // Steps are numbered from 1 in table order, and each condition copies the number of
            // the step above it. For rows [Rest, If, If, CC, END] this gives 1, 1, 1, 2, 3.
            // Conditions before any step keep their old number.
            int index = 0;
            StepItemModel parent = null;
            foreach (StepItemModel item in StepItemList)
            {
                if (item.IsIfItem)
                {
                    if (parent != null)
                        item.Index = parent.Index;
                    continue;
                }
                item.Index = ++index;
                parent = item;
            }
        }

        /// <summary>
        /// 工步下同一类条件的第一行为首条件
        /// </summary>
        public void RefreshFirstIf()
        {
            StepItemModel pre = null;
            foreach (StepItemModel item in StepItemList)
            {
                if (item.IsIfItem)
                {
                    // A condition is a first condition when the row above is a step or a condition
                    // of another type. For Step, If(A), If(A), If(B) the flags are true, false,
                    // true.
                    item.IsFirstIf = pre == null || !pre.IsIfItem || pre.IfItemType != item.IfItemType;
                }
                pre = item;
            }
        }

        /// <summary>
        /// 条件行所属的工步: 它前面最近的非条件行
        /// </summary>
        public StepItemModel GetIfParentByIndex(int index)
        {
            // The search starts at the row above index, with index clamped to the list length;
            // index 0 or an empty list returns null.
            for (int i = Math.Min(index, StepItemList.Count) - 1; i >= 0; i--)
            {
                if (!StepItemList[i].IsIfItem)
                    return StepItemList[i];
            }
            return null;
        }

        /// <summary>
        /// 条件行连同它的子条件依次放入 list (首条件在前)
        /// </summary>
        private void ResetFormStepItemList(StepItemModel item, int level, List<StepItemModel> list)
        {
            list.Add(item);
            if (item.ListChlidIfCnd == null)
                return;
            foreach (StepItemModel child in item.ListChlidIfCnd)
            {
                ResetFormStepItemList(child, level + 1, list);
            }
            item.ListChlidIfCnd = new List<StepItemModel>();
        }

        /// <summary>
        /// 工步文件中本版本不认识的工步类型、条件与控制类型在读入时略去
        /// </summary>
        private bool CheckSupportStepType(StepType.type t)
        {
            // Enum.IsDefined is false for any numeric value that has no named member, which is
            // what an unknown type read from a file would be.
            return Enum.IsDefined(typeof(StepType.type), t);
        }

        private bool CheckSupportIfType(ConditionStep.type t)
        {
            return Enum.IsDefined(typeof(ConditionStep.type), t);
        }

        private bool CheckSupportCtrlType(ControlStep.CtrlType t)
        {
            return Enum.IsDefined(typeof(ControlStep.CtrlType), t);
        }

        /// <summary>
        /// 检查正在编辑的工步, 结果放入 ErrorList
        /// </summary>
        public void CheckStepErrorList()
        {
            // The Step is built from the current rows and the global parameters, so the check sees
            // unsaved edits.
            Step step = GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam);
            StepCheckCnd cnd = new StepCheckCnd
            {
                VoltRange = (int)VoltRange,
                CurrRange = CurrRange,
                SysSet = RuntimeData.SysConfig.sysSet,
                IsStepReset = IsViewTypeStepReset
            };
            step.CheckStep(cnd);
            // The error list is replaced as a whole, one row per check error, with the step type,
            // step ID and message.
            ErrorList = step.ListCheckErr.Select(item => new StepErrorItemModel(true)
            {
                StepType = item.StepType,
                StepIndex = item.StepID,
                ErrorMsg = item.Error,
            }).ToList();
        }

        private void OnErrorListChanged()
        {
            // Shows the error text, a colon and the count, for example 3 errors; with no errors
            // the text is empty.
            ErrorCountStr = HasError ? string.Format("{0}: {1}", Resource.error, ErrorList.Count) : string.Empty;
            RefreshErrorTip();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void bmu(PropertyChangedEventArgs eventArgs)
        {
            OnPropertyChanged(eventArgs);
        }

        /// <summary>
        /// 工步管理目录: 每个子目录是一个工步组, 其中的 .xml 是工步文件
        /// </summary>
        private void LoadStepFiles()
        {
            // The tree is rebuilt from disk each time, so nodes created earlier are replaced by
            // new objects.
            StepFiles.Clear();
            // The directory is created when missing, so the listing below cannot fail on a missing
            // path.
            if (!Directory.Exists(RootPath))
                Directory.CreateDirectory(RootPath);
            // Only one level of folders becomes groups. Directory.GetFiles lists the top level
            // only, so files in deeper subfolders are not shown.
            foreach (string dir in Directory.GetDirectories(RootPath))
            {
                StepModel group = new StepModel { IsGroup = true, Name = Path.GetFileName(dir), FullPath = dir, OwnerGroup = _rootNode };
                foreach (string file in Directory.GetFiles(dir, "*" + StepModel.FileExtension))
                {
                    group.Children.Add(new StepModel { Name = Path.GetFileNameWithoutExtension(file), FullPath = file, OwnerGroup = group });
                }
                StepFiles.Add(group);
            }
            // Loose step files in the root are added after all groups, with the root node as their
            // owner.
            foreach (string file in Directory.GetFiles(RootPath, "*" + StepModel.FileExtension))
            {
                StepFiles.Add(new StepModel { Name = Path.GetFileNameWithoutExtension(file), FullPath = file, OwnerGroup = _rootNode });
            }
        }

        /// <summary>
        /// 新建: 一个未保存的工步, 只有结束工步
        /// </summary>
        private void NewStep()
        {
            EditingStep = new StepModel { Name = Resource.newStep };
            GlobalParam = new GlobalStepParam();
            StepItemList.Clear();
            // The new step has only the END row, numbered 1; the message from CreateStepItem is
            // discarded.
            StepItemList.Add(CreateStepItem(Common.StepType.type.END, 1, out _));
            // Cleared last, because building the new rows may have marked the step modified.
            EditingStep.IsModified = false;
        }

        /// <summary>
        /// 打开: 选一个工步文件(.xml), 先询问保存正在编辑的工步
        /// </summary>
        public ICommand OpenStepCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        // The save prompt comes before the file dialog, so cancelling the dialog
                        // still leaves any save that was answered.
                        CheckEditingStepSave();
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "*" + StepModel.FileExtension + "|*" + StepModel.FileExtension;
                        dlg.InitialDirectory = RootPath;
                        if (dlg.ShowDialog() != true)
                            return;
                        // Reuses the tree node with the same path, compared case-insensitively, so
                        // the editing step is the same object as the tree item. A file outside the
                        // tree gets a detached node.
                        StepModel node = StepFiles.SelectMany(p => p.IsGroup ? p.Children.AsEnumerable() : new[] { p })
                            .FirstOrDefault(p => string.Equals(p.FullPath, dlg.FileName, StringComparison.OrdinalIgnoreCase))
                            ?? new StepModel { Name = Path.GetFileNameWithoutExtension(dlg.FileName), FullPath = dlg.FileName };
                        // When loading fails, the editor falls back to a new empty step instead of
                        // keeping a half-loaded table.
                        if (!LoadStep(node))
                        {
                            NewStep();
                            MessageBoxEx.ShowError(Resource.loadStepFileFailed, Resource.error);
                            return;
                        }
                        // EditingStep is set only after a successful load, so a failure never
                        // points the editor at the bad file.
                        EditingStep = node;
                        undoManager.RecordStatus();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 新建工步, 先询问保存正在编辑的工步
        /// </summary>
        public ICommand CreateStepCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        CheckEditingStepSave();
                        NewStep();
                        undoManager.RecordStatus();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 保存: 未保存过的工步先加入工步管理
        /// </summary>
        public ICommand SaveStepCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        if (EditingStep == null)
                            return;
                        // A step never saved, and not from the cloud, is first registered in the
                        // step manager. A refused or cancelled registration aborts the save, and a
                        // returned existing node becomes the editing step.
                        if (string.IsNullOrEmpty(EditingStep.FullPath) && !EditingStep.IsCloud)
                        {
                            StepModel existStep;
                            bool? ret = AddToStepManager(EditingStep, out existStep);
                            if (ret != true)
                                return;
                            if (existStep != null)
                                EditingStep = existStep;
                        }
                        // The modified flag is cleared only on success; on failure the step stays
                        // modified and an error is shown.
                        if (SaveStep(EditingStep, StepItemList.ToList(), GlobalParam))
                            EditingStep.IsModified = false;
                        else
                            MessageBoxEx.ShowError(Resource.saveStepFileFailed, Resource.error);
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly && EditingStep != null);
            }
        }

        /// <summary>
        /// 另存为: 选一个文件名保存, 之后编辑的是新文件
        /// </summary>
        public ICommand SaveAsStepCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        if (EditingStep == null)
                            return;
                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.Filter = "*" + StepModel.FileExtension + "|*" + StepModel.FileExtension;
                        dlg.InitialDirectory = RootPath;
                        dlg.FileName = EditingStep.Name;
                        if (dlg.ShowDialog() != true)
                            return;
                        // The new node is not taken from the tree. The tree is reloaded
                        // afterwards, so it lists the new file but as a different object.
                        StepModel node = new StepModel { Name = Path.GetFileNameWithoutExtension(dlg.FileName), FullPath = dlg.FileName };
                        if (!SaveStep(node, StepItemList.ToList(), GlobalParam))
                        {
                            MessageBoxEx.ShowError(Resource.saveStepFileFailed, Resource.error);
                            return;
                        }
                        EditingStep = node;
                        LoadStepFiles();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => EditingStep != null);
            }
        }

        /// <summary>
        /// 启动: 工步有错时不启动; 启动的工步由 StartStep 交给调用者
        /// </summary>
        public bool OnStartStep()
        {
            try
            {
                // A step with check errors is not started; the message repeats the error count
                // text.
                if (HasError)
                {
                    MessageBoxEx.ShowError(ErrorCountStr, Resource.error);
                    return false;
                }
                // The step is rebuilt from the current rows, and the notification lets a bound
                // caller read StartStep right away.
                _startStep = GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam);
                OnPropertyChanged(nameof(StartStep));
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 子工步在另一个编辑器中编辑, 确定后 subStep 为编辑结果
        /// </summary>
        public System.Windows.Forms.DialogResult OnSubStep(ref Step subStep, int nCurrStepID)
        {
            // The child editor shares the range list, channel and start type. A null subStep makes
            // the child start a new step, and subStep is replaced only when the dialog returns
            // true.
            WinStepEditerViewModel model = new WinStepEditerViewModel(subStep, CurrRangeList, CurrentChannel)
            {
                ViewType = StepEditerViewType.SubStep,
                StartType = StartType,
            };
            View.WinStepEditer win = new View.WinStepEditer { DataContext = model };
            if (win.ShowDialog() != true)
                return System.Windows.Forms.DialogResult.Cancel;
            subStep = model.StartStep;
            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 工步引用的文件下载完后重新显示工步
        /// </summary>
        public void RefreshDisplayStep(object step)
        {
            // LoadStep runs on the UI thread through the dispatcher. A non-Step argument is passed
            // as null, and with no application nothing runs.
            Application.Current?.Dispatcher.Invoke(new Action(() => LoadStep(step as Step)));
        }

        #region 工步文件树

        /// <summary>
        /// 选中的工步组(选中文件时为它所在的组, 未选时为根目录)
        /// </summary>
        private StepModel SelectedGroup
        {
            get
            {
                // A file with no owner group also falls back to the root, so new files always have
                // a target folder.
                if (SelectedNode == null)
                    return _rootNode;
                return SelectedNode.IsGroup ? SelectedNode : (SelectedNode.OwnerGroup ?? _rootNode);
            }
        }

        /// <summary>
        /// 在根目录下新建工步组, 名称可随即修改
        /// </summary>
        public ICommand CreateStepGroupCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        // New groups are always created under the root whatever is selected; the
                        // default name goes through GetValidDirPath before the directory is
                        // created.
                        DirectoryInfo dir = Directory.CreateDirectory(GetValidDirPath(Path.Combine(RootPath, Resource.New)));
                        StepModel group = new StepModel { IsGroup = true, Name = dir.Name, FullPath = dir.FullName, OwnerGroup = _rootNode, IsEditName = true };
                        StepFiles.Add(group);
                        SelectedNode = group;
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 在选中的组中新建工步文件(只有结束工步)并打开它
        /// </summary>
        public ICommand CreateStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        CheckEditingStepSave();
                        StepModel group = SelectedGroup;
                        string path = GetValidFilePath(Path.Combine(group.FullPath, Resource.newStep + StepModel.FileExtension));
                        StepModel node = new StepModel { Name = Path.GetFileNameWithoutExtension(path), FullPath = path, OwnerGroup = group, IsEditName = true };
                        // The editor is reset to a new step before saving, so the file written is
                        // the END-only step. On failure the editor keeps that unsaved step and no
                        // tree node is added.
                        NewStep();
                        if (!SaveStep(node, StepItemList.ToList(), GlobalParam))
                        {
                            MessageBoxEx.ShowError(Resource.saveStepFileFailed, Resource.error);
                            return;
                        }
                        // Files in the root are top-level entries in StepFiles, while files in a
                        // group go into that group's Children.
                        if (group == _rootNode)
                            StepFiles.Add(node);
                        else
                            group.Children.Add(node);
                        EditingStep = node;
                        SelectedNode = node;
                        undoManager.RecordStatus();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 把已有的工步文件复制到选中的组
        /// </summary>
        public ICommand AddExistedStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "*" + StepModel.FileExtension + "|*" + StepModel.FileExtension;
                        dlg.Multiselect = true;
                        if (dlg.ShowDialog() != true)
                            return;
                        // The chosen files are handed to the same paste routine as clipboard
                        // pastes, so name clashes are handled the same way.
                        PasteToStepManager(dlg.FileNames.ToList());
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 选中的工步文件与组放入剪贴板
        /// </summary>
        public ICommand CopyStepFileCmd
        {
            get
            {
                // Enabled when at least one selected node is local; cloud nodes are left out of
                // what is copied.
                return new RelayCommand(() => CopyStepFiles(false), () => GetSelectedStepNodes().Any(p => !p.IsCloud));
            }
        }

        public ICommand CutStepFileCmd
        {
            get
            {
                return new RelayCommand(() => CopyStepFiles(true), () => !isReadOnly && GetSelectedStepNodes().Any(p => !p.IsCloud));
            }
        }

        private void CopyStepFiles(bool isCut)
        {
            try
            {
                // Clipboard.SetFileDropList takes a StringCollection of full paths.
                System.Collections.Specialized.StringCollection paths = new System.Collections.Specialized.StringCollection();
                foreach (StepModel node in GetSelectedStepNodes().Where(p => !p.IsCloud))
                {
                    paths.Add(node.FullPath);
                }
                // With nothing local selected, the clipboard and the cut flag are left as they
                // were.
                if (paths.Count == 0)
                    return;
                Clipboard.SetFileDropList(paths);
                // The cut flag is kept in this view model and not on the clipboard, so only a
                // paste in this editor deletes the originals.
                IsCut = isCut;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 剪贴板中的工步文件与组粘贴到选中的组; 剪切来的在粘贴后删去原文件
        /// </summary>
        public ICommand PasteStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        if (!Clipboard.ContainsFileDropList())
                            return;
                        List<string> paths = Clipboard.GetFileDropList().Cast<string>().ToList();
                        PasteToStepManager(paths);
                        // After a cut, each source path is deleted as a file, or recursively as a
                        // folder, and the tree is reloaded from disk.
                        if (IsCut)
                        {
                            foreach (string path in paths)
                            {
                                if (File.Exists(path))
                                    File.Delete(path);
                                else if (Directory.Exists(path))
                                    Directory.Delete(path, true);
                            }
                            // Clearing the clipboard and the flag stops a second paste from
                            // copying or deleting again.
                            Clipboard.Clear();
                            IsCut = false;
                            LoadStepFiles();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly && ViewType != StepEditerViewType.SubStep);
            }
        }

        /// <summary>
        /// 删除选中的工步文件与组(云端的经 StepFileService 删除)
        /// </summary>
        public ICommand DeleteStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        List<StepModel> nodes = GetSelectedStepNodes();
                        if (nodes.Count == 0)
                            return;
                        if (MessageBoxEx.Show(Resource.delete + "?", Resource.ask, null, MessageBoxButton.YesNo, MessageBoxType.Question) != MessageBoxResult.Yes)
                            return;
                        // Cloud nodes are sent as one batch to the service, as files or folders
                        // depending on IsGroup; local nodes are deleted on disk.
                        List<StepFileIdAndType> cloudList = nodes.Where(p => p.IsCloud)
                            .Select(p => new StepFileIdAndType { id = p.CloudID, file_or_folder = p.IsGroup ? FileType.Folder : FileType.File }).ToList();
                        if (cloudList.Count > 0)
                        {
                            ResultModelStepFile<int> result = StepFileService.DeleteFileAndFolder(cloudList);
                            // Any code other than 200, or a null result, only shows a message; the
                            // local deletions below still run.
                            if (result == null || result.Code != 200)
                                MessageBoxEx.ShowError(Resource.delCloudFileFail + result?.Message, Resource.error);
                        }
                        foreach (StepModel node in nodes.Where(p => !p.IsCloud))
                        {
                            if (node.IsGroup && Directory.Exists(node.FullPath))
                                Directory.Delete(node.FullPath, true);
                            else if (!node.IsGroup && File.Exists(node.FullPath))
                                File.Delete(node.FullPath);
                            // If the deleted file is the one being edited, the editor switches to
                            // a new empty step.
                            if (EditingStep != null && string.Equals(EditingStep.FullPath, node.FullPath, StringComparison.OrdinalIgnoreCase))
                                NewStep();
                        }
                        LoadStepFiles();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 选中的工步文件移到组 obj (StepModel)
        /// </summary>
        public ICommand MoveToCmd
        {
            get
            {
                return new RelayCommand<object>(obj =>
                {
                    try
                    {
                        StepModel group = obj as StepModel;
                        // The target must be a local group; anything else makes the command do
                        // nothing.
                        if (group == null || !group.IsGroup || group.IsCloud)
                            return;
                        // Only local files are moved, and files already in the target group are
                        // skipped.
                        foreach (StepModel node in GetSelectedStepNodes().Where(p => !p.IsGroup && !p.IsCloud && p.OwnerGroup != group))
                        {
                            // GetValidFilePath gives the target path, so a file with the same name
                            // in the group is not passed straight to File.Move.
                            string target = GetValidFilePath(Path.Combine(group.FullPath, Path.GetFileName(node.FullPath)));
                            File.Move(node.FullPath, target);
                            // The editing step's path is updated only when it is the same object
                            // as the moved tree node.
                            if (EditingStep == node)
                                EditingStep.FullPath = target;
                        }
                        LoadStepFiles();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// 导入: 选一个目录, 作为工步组加入(其中的工步文件)
        /// </summary>
        public ICommand InputStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
                        {
                            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                return;
                            // The chosen folder is pasted as a whole, so it arrives as a group
                            // with its files.
                            PasteToStepManager(new List<string> { dlg.SelectedPath });
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                }, () => !isReadOnly);
            }
        }

        /// <summary>
        /// 导出: 选中的工步文件与组复制到选的目录
        /// </summary>
        public ICommand OutputStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        List<StepModel> nodes = GetSelectedStepNodes().Where(p => !p.IsCloud).ToList();
                        if (nodes.Count == 0)
                            return;
                        using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
                        {
                            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                return;
                            foreach (StepModel node in nodes)
                            {
                                if (node.IsGroup)
                                {
                                    // A group is exported as a new folder holding only its
                                    // top-level step files; a single file is copied under a name
                                    // from GetValidFilePath.
                                    DirectoryInfo dir = Directory.CreateDirectory(GetValidDirPath(Path.Combine(dlg.SelectedPath, node.Name)));
                                    foreach (string file in Directory.GetFiles(node.FullPath, "*" + StepModel.FileExtension))
                                        File.Copy(file, Path.Combine(dir.FullName, Path.GetFileName(file)));
                                }
                                else
                                {
                                    File.Copy(node.FullPath, GetValidFilePath(Path.Combine(dlg.SelectedPath, Path.GetFileName(node.FullPath))));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// 重命名: 选中的一个工步文件或组进入改名状态(改名框失去焦点时改名)
        /// </summary>
        public ICommand RenameStepFileCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    List<StepModel> nodes = GetSelectedStepNodes();
                    // Renaming needs exactly one selected node; it only switches that node into
                    // its name-editing state.
                    if (nodes.Count == 1)
                        nodes[0].IsEditName = true;
                }, () => _canRename);
            }
        }

        /// <summary>
        /// 工步文件树的右键菜单打开时, 按选中项决定各项是否可用
        /// </summary>
        public ICommand ContextMenuOpeningCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    List<StepModel> nodes = GetSelectedStepNodes();
                    // Copy, export and move in the menu need every selected node to be local,
                    // which is stricter than CopyStepFileCmd's own check of at least one.
                    bool local = nodes.Count > 0 && nodes.All(p => !p.IsCloud);
                    _canCreateGroup = !isReadOnly;
                    _canCreateFile = !isReadOnly;
                    _canAddExisted = !isReadOnly;
                    _canCopy = local;
                    _canPaste = !isReadOnly && Clipboard.ContainsFileDropList();
                    _canDelete = !isReadOnly && nodes.Count > 0;
                    _canMove = !isReadOnly && local && nodes.All(p => !p.IsGroup);
                    _canInput = !isReadOnly;
                    _canOutput = local;
                    _canRename = !isReadOnly && nodes.Count == 1;
                    // An empty property name tells WPF bindings that every property may have
                    // changed, so all menu items re-read their flags.
                    OnPropertyChanged(string.Empty);
                });
            }
        }

        #endregion

        #region 工步表右键菜单

        /// <summary>
        /// 工步表右键菜单: obj 为菜单项的名称(Copy, Paste, Delete, If, DbcIf, SmbusIf, SelectAllSame, DeleteAllRecord, Attribute)
        /// </summary>
        public ICommand MenuItemCmd
        {
            get
            {
                return new RelayCommand<object>(obj =>
                {
                    try
                    {
                        // The selection is read once before the switch, so deleting rows does not
                        // change which rows are handled.
                        List<StepItemModel> selected = GetSelectedStepItems();
                        switch (obj as string)
                        {
                            case "Copy":
                                // Copy keeps only step rows other than END, as deep clones;
                                // PasteStepItems adds their conditions back from IfItems.
                                CopyStepItems = selected.Where(p => !p.IsIfItem && p.StepType != StepType.type.END).Select(p => p.DeepClone()).ToList();
                                return;
                            case "Attribute":
                                if (SelectedStepItem != null)
                                    ShowStepItemAttribute(SelectedStepItem);
                                return;
                            case "SelectAllSame":
                                if (SelectedStepItem != null)
                                {
                                    StepType.type t = SelectedStepItem.StepType;
                                    // Selects every step row of the same type as the selected one;
                                    // condition rows are deselected, and SelectedStepItem does not
                                    // change.
                                    foreach (StepItemModel item in StepItemList)
                                        item.IsSelected = !item.IsIfItem && item.StepType == t;
                                }
                                return;
                        }
                        // Copy, Attribute and SelectAllSame are handled above and allowed in
                        // read-only mode; everything after this check changes the rows.
                        if (isReadOnly)
                            return;
                        switch (obj as string)
                        {
                            case "Paste":
                                PasteStepItems();
                                break;
                            case "Delete":
                                // END rows are never deleted. A deleted step also takes its
                                // condition rows, and a selected condition row is removed on its
                                // own.
                                foreach (StepItemModel item in selected.Where(p => p.StepType != StepType.type.END))
                                {
                                    StepItemList.Remove(item);
                                    if (!item.IsIfItem && item.IfItems != null)
                                    {
                                        foreach (StepItemModel ifItem in item.IfItems)
                                            StepItemList.Remove(ifItem);
                                    }
                                }
                                // Steps are renumbered first, then conditions are reattached to
                                // parents by number, then first-condition flags are reset; this
                                // order follows the dependencies between them.
                                RefreshStepIndex();
                                ReCalculateIfToParent();
                                RefreshFirstIf();
                                break;
                            case "If":
                                InsertIfCnd();
                                // These cases return, so the modified, error-check and undo steps
                                // below do not run for them.
                                return;
                            case "DbcIf":
                                InsertDbcIfCnd();
                                return;
                            case "SmbusIf":
                                InsertSmbusIfCnd();
                                return;
                            case "DeleteAllRecord":
                                foreach (StepItemModel item in StepItemList)
                                {
                                    item.OtherLimits.Clear();
                                    item.SetDisplayString();
                                }
                                break;
                            default:
                                return;
                        }
                        EditingStep.IsModified = true;
                        CheckStepErrorList();
                        undoManager.RecordStatus();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// 复制的工步(连同其条件)插到选中的工步前, 未选时插到结束工步前
        /// </summary>
        private void PasteStepItems()
        {
            if (CopyStepItems == null || CopyStepItems.Count == 0)
                return;
            StepItemModel target = SelectedStepItem != null && SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
            // With no selection, or a target no longer in the list, the paste goes in front of the
            // last row, which is the END step.
            int index = target == null ? StepItemList.Count - 1 : StepItemList.IndexOf(target);
            if (index < 0)
                index = StepItemList.Count - 1;
            foreach (StepItemModel copy in CopyStepItems)
            {
                // The stored copies are cloned again on every paste, so the same copy can be
                // pasted more than once.
                StepItemModel item = copy.DeepClone();
                // index++ keeps the pasted order. Copies [A with two conditions, B] pasted at row
                // 3 give A at 3, its conditions at 4 and 5, and B at 6.
                StepItemList.Insert(index++, item);
                if (copy.IfItems == null)
                    continue;
                foreach (StepItemModel ifItem in copy.IfItems)
                {
                    StepItemList.Insert(index++, ifItem.DeepClone());
                }
            }
            RefreshStepIndex();
            ReCalculateIfToParent();
            RefreshFirstIf();
        }

        /// <summary>
        /// 工步表右键菜单插入 obj 类型(StepType.type)的工步
        /// </summary>
        public ICommand InsertMenuItemCmd
        {
            get
            {
                return new RelayCommand<object>(obj =>
                {
                    // Only a boxed StepType.type value inserts; any other parameter is ignored.
                    if (!isReadOnly && obj is StepType.type)
                        InsertStepItem((StepType.type)obj);
                });
            }
        }

        /// <summary>
        /// 在选中的工步(连同它的条件)之后插入 t 类型的工步, 结束工步总在最后
        /// </summary>
        public void InsertStepItem(StepType.type t)
        {
            try
            {
                StepItemModel target = SelectedStepItem != null && SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
                // The insert goes after the target step, or in front of the last row when nothing
                // is selected.
                int index = target == null ? StepItemList.Count - 1 : StepItemList.IndexOf(target) + 1;
                // Skips the target's condition rows. A target at row 2 with conditions at rows 3
                // and 4 moves the index from 3 to 5.
                while (index > 0 && index < StepItemList.Count && StepItemList[index].IsIfItem)
                    index++;
                // An index past the END row or out of range falls back to Count - 1, so END stays
                // last. For six rows with END selected, index 6 becomes 5.
                if (index <= 0 || index > StepItemList.Count || StepItemList[index - 1].StepType == StepType.type.END)
                    index = Math.Max(StepItemList.Count - 1, 0);
                string msg;
                // The number passed here is only provisional, because RefreshStepIndex renumbers
                // every row next.
                StepItemList.Insert(index, CreateStepItem(t, index + 1, out msg));
                RefreshStepIndex();
                SelectStep(index);
                EditingStep.IsModified = true;
                CheckStepErrorList();
                undoManager.RecordStatus();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        private UndoModel GetUndoStatus()
        {
            // Rows are cloned so later edits do not change the snapshot, while EditingStep is
            // stored by reference.
            return new UndoModel
            {
                StepItemList = StepItemList.Select(p => (StepItemModel)p.Clone()).ToList(),
                EditingStep = EditingStep,
                IsShowDetail = IsShowDetail,
            };
        }

        private void SetUndoStatus(UndoModel status)
        {
            // Rows are cloned again on restore, so the snapshot stays untouched for a later redo.
            StepItemList.Clear();
            foreach (StepItemModel item in status.StepItemList)
            {
                StepItemList.Add((StepItemModel)item.Clone());
            }
            EditingStep = status.EditingStep;
            IsShowDetail = status.IsShowDetail;
            // Any undo or redo leaves the step marked modified, even when it returns to the saved
            // state.
            if (EditingStep != null)
                EditingStep.IsModified = true;
        }
    }
}
