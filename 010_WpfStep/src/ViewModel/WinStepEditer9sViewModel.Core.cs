/*
 * Core of the 9-series step editor. It loads a Step9 into the flat StepItemList, where each step
 * row is followed directly by its branch rows built from its cutoff conditions. The list is turned
 * back into a Step9 through GetStep for saving, starting, error checking and view changes. Each
 * branch row must stay right after its parent's block and also sit in the parent's IfItems, and
 * every insert, paste, delete, type change and undo restore keeps both in step. Most edits end in
 * OnStepListEdited, which marks the file modified, re-checks errors and records an undo snapshot.
 * StepInsertIndex keeps new steps before the END step.
 */
using Common;
using Common.Resource;
using JalraVel.ViewModels;
using Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infrastructure.Core;
using Microsoft.Win32;
using WpfControl.Global;
using WpfControl.Utils;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;
using WpfCommon.Service;
using WpfStep.Helpers;
using WpfStep.View;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 9系工步编辑器: 其余分部中调用而未写出的成员
    /// </summary>
    public partial class WinStepEditer9sViewModel
    {
        private ObservableCollection<StepModel> _stepFiles = new ObservableCollection<StepModel>();

        private StepItemModel9s _selectedStepItem;

        private UcUserLoginViewModel avx;
        private string avz;
        private float awe;
        private List<StepErrorItemModel> awj;
        private GlobalStepParam awk;
        private Unit.UnitIndex awp;
        private bool aww;
        private List<Channel> awx;
        private bool axa;
        private bool axb;
        private bool axc;
        private bool _isflodLeft;
        private List<float> currRangeList;
        private bool isShowDetail;
        private WpfCommon.StepViewType _lastShowType;
        /// <summary>
        /// Holds deep clones, so later edits to the original rows do not change what gets pasted.
        /// </summary>
        private List<StepItemModel9s> _copyStepItems = new List<StepItemModel9s>();

        /// <summary>
        /// 粘贴时目标已有同名文件: 是=覆盖, 否=另存副本, 取消=跳过
        /// </summary>
        private Dictionary<MessageBoxResult, string> MsgConfig => new Dictionary<MessageBoxResult, string>
        {
            { MessageBoxResult.Yes, Resource.Cover },
            { MessageBoxResult.No, Resource.copy },
            { MessageBoxResult.Cancel, Resource.skip },
        };

        /// <summary>
        /// 条件可比较的变量
        /// </summary>
        public List<ParamValueBase> ListCutOffVarType { get; } = new List<ParamValueBase>();

        /// <summary>
        /// 工步管理的组是否全部折叠
        /// </summary>
        public bool IsAllCollapsed { get; set; }

        /// <summary>
        /// 工步表的显示方式
        /// </summary>
        public WpfCommon.StepViewType StepShowType
        {
            get { return _stepViewType; }
            set
            {
                if (_stepViewType == value)
                    return;
                _stepViewType = value;
                OnStepShowTypeChanged();
                OnPropertyChanged(nameof(StepShowType));
            }
        }

        /// <summary>
        /// 显示方式变了: 按新方式重新排出正在编辑的工步
        /// </summary>
        private void OnStepShowTypeChanged()
        {
            // _lastShowType stops a type that was already handled from reloading the table again.
            if (_lastShowType == StepShowType)
                return;
            _lastShowType = StepShowType;
            if (StepItemList.Count == 0)
                return;
            // The modified flag is captured before the reload and restored after it, so switching
            // views neither marks a clean step as changed nor hides unsaved changes.
            bool modified = EditingStep != null && EditingStep.IsModified;
            // A round trip: the rows become a Step9 through GetStep, and LoadStep rebuilds every
            // row and branch from it in the new layout.
            LoadStep(GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam));
            if (EditingStep != null)
                EditingStep.IsModified = modified;
        }


        /// <summary>
        /// 在标准与多条件显示之间切换
        /// </summary>
        public void ChangedStepShowType()
        {
            // Only MultiStep switches to Standard; any other current type switches to MultiStep.
            StepShowType = StepShowType == WpfCommon.StepViewType.MultiStep ? WpfCommon.StepViewType.Standard : WpfCommon.StepViewType.MultiStep;
        }

        public bool IsExpandedChl { get; set; } = true;
        public bool IsExpandedMainChl { get; set; } = true;
        public bool IsExpandedAuxChl { get; set; }
        public bool IsExpandedTempBox { get; set; }

        /// <summary>
        /// 启动的工步(OnStartStep 成功后)
        /// </summary>
        public Step9 StartStep { get; private set; }

        /// <summary>
        /// 启动: 工步有错时不启动; 启动的工步由 StartStep 交给调用者
        /// </summary>
        public bool OnStartStep()
        {
            try
            {
                // On refusal StartStep keeps whatever value it had before.
                if (HasError)
                {
                    MessageBoxEx.ShowError(ErrorCountStr, Resource.error);
                    return false;
                }
                // When no file is being edited, an empty StepModel stands in for the node GetStep
                // needs.
                StartStep = GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 系统设置改过后重读: 隐藏项中列出的才显示
        /// </summary>
        public void LoadSysConfig()
        {
            IsShowSingleStepCurrRange = RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.singleStepRange);
            IsShowAux = RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Aux);
            IsShowTempBox = RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.TempBox);
            // The Other items also need professional mode, unlike the three settings above.
            IsShowOther = IsProfessionalMode && RuntimeData.SysConfig.sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Other);
        }

        /// <summary>
        /// 工步变量(按类型), 数据参数与实时参数: 载入时取自 Step9, 保存时写回
        /// </summary>
        internal Dictionary<VarItem.Types, List<VarItem>> _dicVarTypeItem = new Dictionary<VarItem.Types, List<VarItem>>();

        private List<DfParam> _df = new List<DfParam>();

        private List<RtParam> _rt = new List<RtParam>();

        /// <summary>
        /// 复制的云端文件(只记 id 与类型, 粘贴时由服务端取出)
        /// </summary>
        private List<StepFileIdAndType> CopyedCloudFile = new List<StepFileIdAndType>();

        public WinStepEditer9sViewModel()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// step 为要显示的工步(为空时新建), currRangeList 为通道的电流量程, channel 为工步所属的通道(可为空)
        /// </summary>
        public WinStepEditer9sViewModel(Step9 step, List<float> currRangeList, Channel channel)
        {
            // With no system config, or a blank step-manager folder, steps live in a "Step" folder
            // under the program's folder.
            RootPath = RuntimeData.SysConfig == null || string.IsNullOrWhiteSpace(RuntimeData.SysConfig.sysSet.StepManagerDir)
                ? Path.Combine(BTS.ExePath(), "Step") : RuntimeData.SysConfig.sysSet.StepManagerDir;
            _rootNode = new StepModel { IsGroup = true, Name = Path.GetFileName(RootPath), FullPath = RootPath };
            CurrentChannel = channel;
            // Without a channel, ChannelList stays unset, so CheckStepErrorList returns an empty
            // error list.
            if (channel != null)
                ChannelList = new List<MainChannelModel> { new MainChannelModel(channel) };
            CurrRangeList = currRangeList ?? new List<float>();
            awj = new List<StepErrorItemModel>();
            awk = new GlobalStepParam();
            // The undo manager takes the snapshot and restore methods below. RecordStatus runs
            // last, after the step is loaded, so the first recorded state is the loaded step.
            _undoManager = new UndoManager(GetUndoStatus, SetUndoStatus);
            StepTypes = GetStepTypes();
            StepFiles = LoadStepRootMngList(true);
            InitEditingStepData9s(step);
            _undoManager.RecordStatus();
        }

        /// <summary>
        /// 子工步交给它编辑(通道信息界面)
        /// </summary>
        public ISubStep SubStepParent
        {
            get { return _ifStepDesContent9s; }
            set { _ifStepDesContent9s = value; }
        }

        /// <summary>
        /// 正在运行的工步号(0 为无)
        /// </summary>
        public int CurrStepID { get; set; }

        /// <summary>
        /// 工步表是否显示参数详情
        /// </summary>
        public bool IsShowDetail
        {
            get { return isShowDetail; }
            set
            {
                if (isShowDetail == value)
                    return;
                isShowDetail = value;
                foreach (StepItemModel9s item in StepItemList)
                {
                    item.IsShowDetail = value;
                    item.SetDisplayString();
                }
                OnPropertyChanged(nameof(IsShowDetail));
            }
        }

        private UndoModel GetUndoStatus()
        {
            // Each step row is cloned with its branches, so later edits do not change the
            // snapshot. EditingStep is kept by reference.
            return new UndoModel
            {
                StepItem9sList = StepItemList.Select(CloneWithIfs).ToList(),
                EditingStep = EditingStep,
                IsShowDetail = IsShowDetail,
            };
        }

        private void SetUndoStatus(UndoModel status)
        {
            StepItemList.Clear();
            foreach (StepItemModel9s item in status.StepItem9sList)
            {
                // Branch rows in the snapshot are skipped here, because each parent's cloned
                // IfItems adds them back right after it. This rebuilds the parent-then-branches
                // order.
                if (item.IsIfItem)
                    continue;
                // Cloning again keeps the stored snapshot untouched, so it can be applied more
                // than once.
                StepItemModel9s copy = CloneWithIfs(item);
                StepItemList.Add(copy);
                copy.IfItems?.ForEach(p => StepItemList.Add(p));
            }
            EditingStep = status.EditingStep;
            IsShowDetail = status.IsShowDetail;
            // Any restore marks the step modified, even a return to the loaded state.
            if (EditingStep != null)
                EditingStep.IsModified = true;
        }

        public event EventHandler ResetStepItemControlsWidth;

        public event EventHandler ErrorListChangedEvent;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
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
                _selectedNode = value;
                OnPropertyChanged(nameof(SelectedNode));
            }
        }

        /// <summary>
        /// 可移到的工步组
        /// </summary>
        public ObservableCollection<StepModel> StepGroups { get; set; } = new ObservableCollection<StepModel>();

        /// <summary>
        /// 编辑中的工步表
        /// </summary>
        public ThreadSafeObservableCollection<StepItemModel9s> StepItemList { get; } = new ThreadSafeObservableCollection<StepItemModel9s>();

        public StepItemModel9s SelectedStepItem
        {
            get { return _selectedStepItem; }
            set
            {
                _selectedStepItem = value;
                OnPropertyChanged(nameof(SelectedStepItem));
            }
        }

        public bool isReadOnly { get; set; }

        public bool AddStepGroupEanble { get; set; }
        public bool AddStepFileEanble { get; set; }
        public bool InputStepEanble { get; set; }
        public bool OutputStepEanble { get; set; }
        public bool PasteEanble { get; set; }
        public bool CopyEanble { get; set; }
        public bool DeleteEanble { get; set; }
        public bool RenameEanble { get; set; }
        public bool MoveToEanble { get; set; }

        /// <summary>
        /// 9系工步没有子工步, 不打开子工步编辑器, subStep 不变
        /// </summary>
        public System.Windows.Forms.DialogResult OnSubStep(ref Step subStep, int nCurrStepID)
        {
            return System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 工步引用的文件下载完后重新显示工步
        /// </summary>
        public void RefreshDisplayStep(object step)
        {
            // Loading runs on the UI thread through the dispatcher. Nothing happens without a
            // running Application, and an argument that is not a Step9 makes LoadStep return
            // false.
            Application.Current?.Dispatcher.Invoke(new Action(() => LoadStep(step as Step9)));
        }

        /// <summary>
        /// 读入工步文件(经 XmlStep9), 读不出时返回 false
        /// </summary>
        private bool LoadStep(StepModel node)
        {
            // A missing path or file returns false before the table is touched.
            if (node == null || string.IsNullOrEmpty(node.FullPath) || !File.Exists(node.FullPath))
                return false;
            Step9 step = XmlStep9.LoadStepFile(node.FullPath);
            if (step == null)
                return false;
            // The node takes the file's start step, which SaveAsStepCmd later carries to a new
            // node.
            node.StartStepID = step.StartStepID;
            return LoadStep(step);
        }

        /// <summary>
        /// 把 9系工步显示到工步表: 每个工步之后是由它剩下的截止条件生成的分支
        /// </summary>
        private bool LoadStep(Step9 step)
        {
            if (step == null)
                return false;
            SystemUnit sysUnit = RuntimeData.SysConfig.SysUnit;
            // Null sections in the file become empty collections, so later code can use them
            // without null checks.
            _dicVarTypeItem = step.DicVarTypeItem ?? new Dictionary<VarItem.Types, List<VarItem>>();
            _df = step.Df ?? new List<DfParam>();
            _rt = step.Rt ?? new List<RtParam>();
            BatteryMass = step.BatteryMass;
            // A blank capacity or volt limit displays as empty; otherwise the stored value is
            // converted to display units for the current range.
            StandardCap = string.IsNullOrWhiteSpace(step.NominalCapacity) ? string.Empty : sysUnit.ToDisplayValueStr(step.NominalCapacity, Unit.type.Cap, CurrRange, true);
            LimitVolt = string.IsNullOrWhiteSpace(step.VoltLimit) ? string.Empty : sysUnit.ToDisplayValueStr(step.VoltLimit, Unit.type.Volt, CurrRange, true);
            GlobalParam = LoadGlobalParam(step.GlobalPrt, CurrRange);

            // Each step is followed directly by one branch row per remaining cutoff. A step with
            // two cutoffs gives the rows step, branch, branch, then the next step.
            StepItemList.Clear();
            string errMsg;
            foreach (StepItem9 stepItem in step.ListStep)
            {
                StepItemModel9s item = CreateStepItem(stepItem.StepTypee, stepItem.StepID, out errMsg, stepItem);
                StepItemList.Add(item);
                item.IfItems = new List<StepItemModel9s>();
                foreach (CutoffValueItem cutoff in stepItem.Cutoff.ListCutoff)
                {
                    StepItemModel9s ifItem = CreateIfStepItem(item, cutoff);
                    item.IfItems.Add(ifItem);
                    StepItemList.Add(ifItem);
                }
            }
            // A file with no steps still shows one END step with ID 1, so the table is never
            // empty.
            if (!StepItemList.Any())
                StepItemList.Add(CreateStepItem(StepType.type.END, 1, out errMsg));
            CheckStepErrorList();
            return true;
        }

        /// <summary>
        /// 工步表写入节点的文件(经 XmlStep9)
        /// </summary>
        private bool SaveStep(StepModel node, List<StepItemModel9s> stepItems, GlobalStepParam globalParam)
        {
            if (node == null || string.IsNullOrEmpty(node.FullPath))
                return false;
            // The rows are converted with GetStep and written together with the client version.
            return new XmlStep9().SaveStep(node.FullPath, GetStep(node, stepItems, globalParam), RuntimeData.ClientVersion);
        }

        /// <summary>
        /// 只选中一个工步
        /// </summary>
        public void SelectStep(StepItemModel9s step)
        {
            // Every other row is unselected first, so exactly one row ends up selected.
            foreach (StepItemModel9s item in StepItemList)
                item.IsSelected = item == step;
            SelectedStepItem = step;
        }

        public void SelectStep(int index)
        {
            // The index must be inside the table; the indexer throws otherwise.
            SelectStep(StepItemList[index]);
        }

        /// <summary>
        /// 打开: 选一个 9系工步文件, 先询问保存正在编辑的工步
        /// </summary>
        public ICommand OpenStepCmd
        {
            get
            {
                return LogCmd(delegate
                {
                    // The save question comes before the file picker, so it is asked even when the
                    // picker is then cancelled.
                    CheckEditingStepSave();
                    StepModel node = PickStepFile(new OpenFileDialog());
                    if (node == null)
                        return;
                    // If loading fails, EditingStep is left alone, and LoadStep(StepModel) fails
                    // before changing the table.
                    if (!LoadStep(node))
                    {
                        MessageBoxEx.ShowError(Resource.loadStepFileFailed, Resource.error);
                        return;
                    }
                    EditingStep = node;
                    // The loaded file becomes a new undo point.
                    undoManager.RecordStatus();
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
                return LogCmd(delegate
                {
                    CheckEditingStepSave();
                    InitEditingStepData9s();
                    undoManager.RecordStatus();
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
                return LogCmd(delegate
                {
                    if (EditingStep == null)
                        return;
                    // A step with no path has never been saved. AddToStepManager places it first,
                    // and any answer other than true cancels the save.
                    if (string.IsNullOrEmpty(EditingStep.FullPath))
                    {
                        StepModel existNode;
                        bool? ret = AddToStepManager(EditingStep, out existNode);
                        if (ret != true)
                            return;
                        // When AddToStepManager returns a node, that node becomes the one being
                        // edited and saved.
                        if (existNode != null)
                            EditingStep = existNode;
                    }
                    // The modified flag is cleared only when the write succeeds.
                    if (SaveStep(EditingStep, StepItemList.ToList(), GlobalParam))
                        EditingStep.IsModified = false;
                    else
                        MessageBoxEx.ShowError(Resource.saveStepFileFailed, Resource.error);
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
                return LogCmd(delegate
                {
                    if (EditingStep == null)
                        return;
                    StepModel node = PickStepFile(new SaveFileDialog { FileName = EditingStep.Name });
                    if (node == null)
                        return;
                    // The new node keeps the same start step as the step being edited.
                    node.StartStepID = EditingStep.StartStepID;
                    if (!SaveStep(node, StepItemList.ToList(), GlobalParam))
                    {
                        MessageBoxEx.ShowError(Resource.saveStepFileFailed, Resource.error);
                        return;
                    }
                    // After a successful write the new file is the one being edited, and the file
                    // tree is reloaded.
                    EditingStep = node;
                    StepFiles = LoadStepRootMngList(true);
                }, () => !isReadOnly && EditingStep != null);
            }
        }

        /// <summary>
        /// 检查正在编辑的工步, 结果放入 ErrorList
        /// </summary>
        public void CheckStepErrorList()
        {
            // 检查要用通道的电压量程, 没有通道时不检查
            if (ChannelList == null || !ChannelList.Any())
            {
                ErrorList = new List<StepErrorItemModel>();
                return;
            }
            // The rows are rebuilt into a Step9 and checked as a whole.
            ErrorList = GetErrorList(GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam));
        }

        /// <summary>
        /// 工步按表中次序编号, 分支行用所属工步的编号
        /// </summary>
        public void RefreshStepIndex()
        {
            // Rows step, branch, branch, step, branch are numbered 1, 1, 1, 2, 2. A branch row
            // before any step row keeps its old index.
            int index = 0;
            StepItemModel9s parent = null;
            foreach (StepItemModel9s item in StepItemList)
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
        /// 在选中工步(或选中分支所属工步)的分支末尾插入一个分支
        /// </summary>
        private void InsertIfCnd()
        {
            if (isReadOnly || SelectedStepItem == null)
                return;
            // When a branch row is selected, the new branch goes to that row's parent.
            StepItemModel9s parent = SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
            int index = StepItemList.IndexOf(parent) + 1;
            // Existing branches are skipped, so the new one comes last. For a parent at row 3 with
            // branches at rows 4 and 5, it goes in at row 6.
            while (index < StepItemList.Count && StepItemList[index].IsIfItem)
                index++;
            StepItemModel9s newIf = CreateIfStepItem(parent);
            if (parent.IfItems == null)
                parent.IfItems = new List<StepItemModel9s>();
            // The branch is added both to IfItems and to the flat list, keeping the two in step.
            parent.IfItems.Add(newIf);
            StepItemList.Insert(index, newIf);
            SelectStep(index);
            if (EditingStep != null)
                EditingStep.IsModified = true;
            CheckStepErrorList();
        }

        /// <summary>
        /// 在选中的工步(连同它的分支)之后插入 t 类型的工步, 结束工步总在最后
        /// </summary>
        public void InsertStepItem(StepType.type t)
        {
            if (isReadOnly)
                return;
            // The ID passed below is provisional; RefreshStepIndex renumbers every row after the
            // insert.
            int index = StepInsertIndex();
            string msg;
            StepItemModel9s item = CreateStepItem(t, index + 1, out msg);
            // A non-empty message from CreateStepItem means the step is refused and nothing is
            // inserted.
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBoxEx.ShowWarning(msg, Resource.warning);
                return;
            }
            StepItemList.Insert(index, item);
            RefreshStepIndex();
            SelectStep(item);
            OnStepListEdited();
        }

        /// <summary>
        /// 工步表编辑完一个单元格: 重新显示该行并检查错误
        /// </summary>
        public ICommand CellEditEndingCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    SelectedStepItem?.SetDisplayString();
                    OnStepListEdited();
                });
            }
        }

        /// <summary>
        /// 选中工步改为 obj 类型(StepType.type): 以新类型重建该工步, 分支保留
        /// </summary>
        public ICommand StepTypeChangedCmd
        {
            get
            {
                return new RelayCommand<object>(obj =>
                {
                    StepItemModel9s old = SelectedStepItem;
                    if (isReadOnly || old == null || old.IsIfItem || !(obj is StepType.type) || (StepType.type)obj == old.StepType)
                        return;
                    string msg;
                    // The new row keeps the old number and takes over the old branches. The
                    // branches are re-parented so later inserts through ParentItem find the new
                    // row.
                    StepItemModel9s item = CreateStepItem((StepType.type)obj, old.Index, out msg);
                    item.IfItems = old.IfItems;
                    if (item.IfItems != null)
                        item.IfItems.ForEach(p => p.ParentItem = item);
                    // The indexer replaces the row in place, so its branch rows keep their
                    // positions after it.
                    StepItemList[StepItemList.IndexOf(old)] = item;
                    SelectStep(item);
                    OnStepListEdited();
                });
            }
        }

        /// <summary>
        /// 工具栏的新增工步(obj 为 StepType.type) 与新增分支
        /// </summary>
        public ICommand AddNewStepItemCmd
        {
            // An argument that is not a StepType.type inserts a Rest step.
            get { return new RelayCommand<object>(obj => InsertStepItem(obj is StepType.type ? (StepType.type)obj : StepType.type.Rest)); }
        }

        public ICommand AddIfStepItemCmd
        {
            get { return new RelayCommand(delegate { InsertIfCnd(); }); }
        }

        public ICommand InsertMenuItemCmd
        {
            get
            {
                return new RelayCommand<object>(obj =>
                {
                    if (obj is StepType.type)
                        InsertStepItem((StepType.type)obj);
                });
            }
        }

        /// <summary>
        /// 工步表右键菜单: obj 为菜单项的名称(Copy, Cut, Paste, Delete, If, SelectAllSame, Attribute)
        /// </summary>
        public ICommand MenuItemCmd
        {
            get
            {
                return new RelayCommand<object>(obj =>
                {
                    try
                    {
                        // Branch rows and END are dropped from the selection, so Copy, Cut and
                        // Delete never touch END or a lone branch. A step's branches still follow
                        // it through CloneWithIfs and RemoveStepItems.
                        List<StepItemModel9s> selected = GetSelectedStepItems().Where(p => !p.IsIfItem && p.StepType != StepType.type.END).ToList();
                        // These three actions run even in read-only mode; the rest come after the
                        // read-only check.
                        switch (obj as string)
                        {
                            case "Copy":
                                _copyStepItems = selected.Select(CloneWithIfs).ToList();
                                IsCut = false;
                                return;
                            case "Attribute":
                                if (SelectedStepItem != null)
                                    ShowStepItemAttribute(SelectedStepItem);
                                return;
                            case "SelectAllSame":
                                if (SelectedStepItem != null)
                                {
                                    StepType.type t = SelectedStepItem.StepType;
                                    foreach (StepItemModel9s item in StepItemList)
                                        item.IsSelected = !item.IsIfItem && item.StepType == t;
                                }
                                return;
                        }
                        if (isReadOnly)
                            return;
                        switch (obj as string)
                        {
                            case "Cut":
                                _copyStepItems = selected.Select(CloneWithIfs).ToList();
                                // Cut is copy plus delete; IsCut lets the cut rows be pasted only
                                // once.
                                IsCut = true;
                                RemoveStepItems(selected);
                                break;
                            case "Paste":
                                PasteStepItems();
                                break;
                            case "Delete":
                                RemoveStepItems(selected);
                                break;
                            case "If":
                                InsertIfCnd();
                                // Returns here because InsertIfCnd marks the step and re-checks
                                // errors itself.
                                return;
                            default:
                                return;
                        }
                        // Reached only after Cut, Paste or Delete.
                        OnStepListEdited();
                    }
                    catch (Exception ex)
                    {
                        LogFile.LogErr(ex.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// 复制工步连同它的分支(DeepClone 不带分支)
        /// </summary>
        private static StepItemModel9s CloneWithIfs(StepItemModel9s src)
        {
            StepItemModel9s item = src.DeepClone();
            // The branches are cloned and re-parented to the copy, so no copied branch points back
            // at the source row.
            item.IfItems = src.IfItems?.Select(p => p.DeepClone()).ToList();
            item.IfItems?.ForEach(p => p.ParentItem = item);
            return item;
        }

        /// <summary>
        /// 删除工步及其分支
        /// </summary>
        private void RemoveStepItems(List<StepItemModel9s> items)
        {
            foreach (StepItemModel9s item in items)
            {
                StepItemList.Remove(item);
                // Removing a step also removes the branch rows listed in its IfItems, so the whole
                // group goes.
                if (item.IfItems != null)
                    item.IfItems.ForEach(p => StepItemList.Remove(p));
            }
            RefreshStepIndex();
        }

        /// <summary>
        /// 复制(剪切)的工步连同分支插到选中的工步之后, 未选时插到结束工步前; 剪切的只粘贴一次
        /// </summary>
        private void PasteStepItems()
        {
            if (_copyStepItems.Count == 0)
                return;
            // The index moves forward with each inserted row, so groups keep their order. Two
            // copied steps, the first with one branch, pasted at row 4 fill rows 4, 5 and 6.
            int index = StepInsertIndex();
            foreach (StepItemModel9s copy in _copyStepItems)
            {
                // Cloning again makes each paste produce separate rows and leaves _copyStepItems
                // reusable.
                StepItemModel9s item = CloneWithIfs(copy);
                StepItemList.Insert(index++, item);
                if (item.IfItems == null)
                    continue;
                foreach (StepItemModel9s ifItem in item.IfItems)
                    StepItemList.Insert(index++, ifItem);
            }
            if (IsCut)
                _copyStepItems.Clear();
            RefreshStepIndex();
        }

        /// <summary>
        /// 工步参数: 打开选中工步(或分支)的参数设置
        /// </summary>
        public ICommand StepParamClickCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    StepItemModel9s item = SelectedStepItem;
                    if (item == null)
                        return;
                    ShowStepItemAttribute(item);
                });
            }
        }

        /// <summary>
        /// 参数改为引用变量: 参数为设置的项(工步值1~3、截止值、条件值)
        /// </summary>
        public ICommand ExpressionClickCmd
        {
            get
            {
                return new RelayCommand<SetParamVarType>(paramType =>
                {
                    StepItemModel9s item = SelectedStepItem;
                    if (item == null || isReadOnly)
                        return;
                    // When SelectVar returns false, nothing is redrawn or recorded.
                    if (!SelectVar(item, _dicVarTypeItem, paramType, StartType))
                        return;
                    item.SetDisplayString();
                    OnStepListEdited();
                });
            }
        }

        /// <summary>
        /// 其它参数(记录与保护): 对话框确定后, 非空的行成为选中工步的其它参数
        /// </summary>
        public ICommand OtherParamClickCmd
        {
            get
            {
                return new RelayCommand(delegate
                {
                    StepItemModel9s item = SelectedStepItem;
                    if (item == null || item.IsIfItem)
                        return;
                    WinOtherParamSetting win = new WinOtherParamSetting(item.OtherLimits, IsShowAux, DevType, item.StepType);
                    // The dialog gets the channel's current ranges as display strings.
                    win.CurrRangeList = CurrRangeList?.Select(p => RuntimeData.SysConfig.SysUnit.ToDisplayCurrStr(Unit.GetCurrRange(p).ToString(), -1f, true)).ToList();
                    win.CurrRange = CurrRange;
                    win.IsReadOnly = isReadOnly;
                    win.StartType = StartType;
                    // The dialog also opens in read-only mode for viewing, but its results are
                    // dropped when it is cancelled or the editor is read-only.
                    if (win.ShowDialog() != true || isReadOnly)
                        return;
                    // Rows with a blank value are dropped, so clearing a value removes that limit.
                    item.OtherLimits = win.LimitRowList.Where(p => !string.IsNullOrWhiteSpace(p.Value)).ToList();
                    item.SetDisplayString();
                    OnStepListEdited();
                });
            }
        }

        /// <summary>
        /// 流程图可拖入的工步类型: 与 StepTypes 同名的流程图类型, 另加分支
        /// </summary>
        public ThreadSafeObservableCollection<StepTypeBoxData> FlowChartStepItems { get; } = new ThreadSafeObservableCollection<StepTypeBoxData>();

        public void RefreshFlowChartStepItems()
        {
            FlowChartStepItems.Clear();
            // Only step types whose name matches a FlowChartStepType are added. The branch (If)
            // entry is always added last.
            foreach (StepType.type type in StepTypes ?? new List<StepType.type>())
            {
                FlowChartStepType flowType;
                if (Enum.TryParse(type.ToString(), out flowType))
                    FlowChartStepItems.Add(new StepTypeBoxData(flowType));
            }
            FlowChartStepItems.Add(new StepTypeBoxData(FlowChartStepType.If));
        }

        /// <summary>
        /// 在工步目录下选一个 9系工步文件, 取消时为 null
        /// </summary>
        private StepModel PickStepFile(FileDialog dlg)
        {
            // The filter shows only 9-series step files, and the returned node is marked Is9s.
            dlg.Filter = "*" + StepModel.FileExtension9s + "|*" + StepModel.FileExtension9s;
            dlg.InitialDirectory = RootPath;
            if (dlg.ShowDialog() != true)
                return null;
            return new StepModel
            {
                Name = Path.GetFileNameWithoutExtension(dlg.FileName),
                FullPath = dlg.FileName,
                Is9s = true
            };
        }

        /// <summary>
        /// 命令: 执行中的异常记入日志
        /// </summary>
        private static ICommand LogCmd(Action execute, Func<bool> canExecute)
        {
            return new RelayCommand(delegate
            {
                try
                {
                    // Exceptions are logged and swallowed, so a failing command leaves the window
                    // open; canExecute is passed on unchanged.
                    execute();
                }
                catch (Exception ex)
                {
                    LogFile.LogErr(ex.ToString());
                }
            }, canExecute);
        }

        /// <summary>
        /// 工步表改动后: 标为已修改, 检查错误, 记录撤销
        /// </summary>
        private void OnStepListEdited()
        {
            // The undo snapshot is recorded last, after the modified flag and the error check.
            if (EditingStep != null)
                EditingStep.IsModified = true;
            CheckStepErrorList();
            undoManager.RecordStatus();
        }

        /// <summary>
        /// 新工步插入处: 选中的工步(连同它的分支)之后, 未选或在结束工步之后时为结束工步前
        /// </summary>
        private int StepInsertIndex()
        {
            StepItemModel9s target = SelectedStepItem != null && SelectedStepItem.IsIfItem ? SelectedStepItem.ParentItem : SelectedStepItem;
            // With nothing selected, the start is the last row's position, which is before END.
            int index = target == null ? StepItemList.Count - 1 : StepItemList.IndexOf(target) + 1;
            while (index > 0 && index < StepItemList.Count && StepItemList[index].IsIfItem)
                index++;
            // When the computed spot is out of range or comes right after END, it falls back to
            // before the last row. With rows A, branch, END and A selected, the index goes 1, then
            // 2 past the branch, giving row 2, before END. With END selected it is 3, whose
            // previous row is END, so it becomes 2. An empty table gives 0.
            if (index <= 0 || index > StepItemList.Count || StepItemList[index - 1].StepType == StepType.type.END)
                index = Math.Max(StepItemList.Count - 1, 0);
            return index;
        }

        /// <summary>
        /// 选择一同启动的通道: 在可选通道中勾选, 确定后工步在当前通道与勾选的通道上检查与启动
        /// </summary>
        public ICommand SelectChlCmd
        {
            get
            {
                return LogCmd(delegate
                {
                    // The list is created on first use and passed to the dialog, which works on
                    // that same list.
                    if (CopyChannelList == null)
                        CopyChannelList = new List<Channel>();
                    WinChlCopyPopup win = new WinChlCopyPopup(OrignalChannelList, CurrentChannel, CopyChannelList);
                    if (win.ShowDialog() != true)
                        return;
                    // The current channel comes first, then the checked ones, without nulls or
                    // repeats: current C1 with C1 and C2 checked gives C1, C2.
                    ChannelList = new[] { CurrentChannel }.Concat(CopyChannelList).Where(p => p != null).Distinct()
                        .Select(p => new MainChannelModel(p)).ToList();
                    // Errors are re-checked against the new set of channels.
                    CheckStepErrorList();
                }, () => OrignalChannelList != null && CurrentChannel != null);
            }
        }
    }
}
