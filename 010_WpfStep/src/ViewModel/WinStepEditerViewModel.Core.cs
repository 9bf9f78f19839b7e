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
using WpfCommon.Models;
using WpfCommon.Models.NetComm;
using WpfCommon.Models.Step;
using JalraVel.ViewModels;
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
        private ObservableCollection<DBCModel> bkm;
        private DBCModel bkn;
        private ObservableCollection<CommonItemModel> bko;
        private string bkp;
        private string bkq;
        private ObservableCollection<CommonItemModel> bkr;

        private SMBUS _smbus = new SMBUS();
        private List<float> currRangeList;
        private bool isShowDetail;
        private WpfCommon.StepViewType _stepShowType = WpfCommon.StepViewType.Standard;
        private readonly DbcView dbcView = new DbcView();
        private readonly ViewSMBUS smbusView = new ViewSMBUS();

        /// <summary>
        /// 粘贴时目标已有同名文件: 是=覆盖, 否=另存副本, 取消=跳过
        /// </summary>
        private readonly Dictionary<MessageBoxResult, string> MsgConfig = new Dictionary<MessageBoxResult, string>
        {
            { MessageBoxResult.Yes, Resource.Cover },
            { MessageBoxResult.No, Resource.copy },
            { MessageBoxResult.Cancel, Resource.skip },
        };

        private readonly object loadstepSyncLock = new object();
        private List<Common.DBC> _listDbc = new List<Common.DBC>();
        private Common.Step _startStep;
        private ObservableCollection<StepModel> _stepFiles = new ObservableCollection<StepModel>();

        public WinStepEditerViewModel()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// step 为要显示的工步(为空时新建), currRangeList 为通道的电流量程, channel 为工步所属的通道(可为空)
        /// </summary>
        public WinStepEditerViewModel(Step step, List<float> currRangeList, Channel channel)
        {
            RootPath = RuntimeData.SysConfig == null || string.IsNullOrWhiteSpace(RuntimeData.SysConfig.sysSet.StepManagerDir)
                ? Path.Combine(BTS.ExePath(), "Step") : RuntimeData.SysConfig.sysSet.StepManagerDir;
            _rootNode = new StepModel { IsGroup = true, Name = Path.GetFileName(RootPath), FullPath = RootPath };
            CurrentChannel = channel;
            CurrRangeList = currRangeList ?? new List<float>();
            bjl = new ThreadSafeObservableCollection<StepItemModel>();
            bjy = new List<StepItemModel>();
            bhw = new List<StepErrorItemModel>();
            bhx = new GlobalStepParam();
            _undoManager = new UndoManager(GetUndoStatus, SetUndoStatus);
            LoadStepFiles();
            if (step != null)
            {
                _startStep = step;
                EditingStep = new StepModel { Name = step.StepFileName };
                LoadStep(step);
            }
            else
            {
                NewStep();
            }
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
        /// 工步表的显示方式: 标准(每个条件一行)或多条件(连续的条件合为一行)
        /// </summary>
        public WpfCommon.StepViewType StepShowType
        {
            get { return _stepShowType; }
            set
            {
                if (_stepShowType == value)
                    return;
                _stepShowType = value;
                OnStepShowTypeChanged();
                OnPropertyChanged(nameof(StepShowType));
            }
        }

        /// <summary>
        /// 在标准与多条件显示之间切换
        /// </summary>
        public void ChangedStepShowType()
        {
            StepShowType = StepShowType == WpfCommon.StepViewType.MultiStep ? WpfCommon.StepViewType.Standard : WpfCommon.StepViewType.MultiStep;
        }

        /// <summary>
        /// 显示方式变了: 按新方式重新排出正在编辑的工步
        /// </summary>
        private void OnStepShowTypeChanged()
        {
            if (_lastShowType == StepShowType)
                return;
            _lastShowType = StepShowType;
            if (StepItemList == null || StepItemList.Count == 0)
                return;
            bool modified = EditingStep != null && EditingStep.IsModified;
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
                stepItem.IsSelected = stepItem == item;
            }
            SelectedStepItem = item;
        }

        public void SelectStep(int index)
        {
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
            Step step = GetStep(EditingStep ?? new StepModel(), StepItemList.ToList(), GlobalParam);
            StepCheckCnd cnd = new StepCheckCnd
            {
                VoltRange = (int)VoltRange,
                CurrRange = CurrRange,
                SysSet = RuntimeData.SysConfig.sysSet,
                IsStepReset = IsViewTypeStepReset
            };
            step.CheckStep(cnd);
            ErrorList = step.ListCheckErr.Select(item => new StepErrorItemModel(true)
            {
                StepType = item.StepType,
                StepIndex = item.StepID,
                ErrorMsg = item.Error,
            }).ToList();
        }

        private void OnErrorListChanged()
        {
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
            StepFiles.Clear();
            if (!Directory.Exists(RootPath))
                Directory.CreateDirectory(RootPath);
            foreach (string dir in Directory.GetDirectories(RootPath))
            {
                StepModel group = new StepModel { IsGroup = true, Name = Path.GetFileName(dir), FullPath = dir, OwnerGroup = _rootNode };
                foreach (string file in Directory.GetFiles(dir, "*" + StepModel.FileExtension))
                {
                    group.Children.Add(new StepModel { Name = Path.GetFileNameWithoutExtension(file), FullPath = file, OwnerGroup = group });
                }
                StepFiles.Add(group);
            }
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
            StepItemList.Add(CreateStepItem(Common.StepType.type.end, 1, out _));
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
                        CheckEditingStepSave();
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "*" + StepModel.FileExtension + "|*" + StepModel.FileExtension;
                        dlg.InitialDirectory = RootPath;
                        if (dlg.ShowDialog() != true)
                            return;
                        StepModel node = StepFiles.SelectMany(p => p.IsGroup ? p.Children.AsEnumerable() : new[] { p })
                            .FirstOrDefault(p => string.Equals(p.FullPath, dlg.FileName, StringComparison.OrdinalIgnoreCase))
                            ?? new StepModel { Name = Path.GetFileNameWithoutExtension(dlg.FileName), FullPath = dlg.FileName };
                        if (!LoadStep(node))
                        {
                            MessageBoxEx.ShowError(Resource.loadStepFileFailed, Resource.error);
                            return;
                        }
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
                        if (string.IsNullOrEmpty(EditingStep.FullPath) && !EditingStep.IsCloud)
                        {
                            StepModel existStep;
                            bool? ret = AddToStepManager(EditingStep, out existStep);
                            if (ret != true)
                                return;
                            if (existStep != null)
                                EditingStep = existStep;
                        }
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
                if (HasError)
                {
                    MessageBoxEx.ShowError(ErrorCountStr, Resource.error);
                    return false;
                }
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
            Application.Current?.Dispatcher.Invoke(new Action(() => LoadStep(step as Step)));
        }

        private UndoModel GetUndoStatus()
        {
            return new UndoModel
            {
                StepItemList = StepItemList.Select(p => (StepItemModel)p.Clone()).ToList(),
                EditingStep = EditingStep,
                IsShowDetail = IsShowDetail,
            };
        }

        private void SetUndoStatus(UndoModel status)
        {
            StepItemList.Clear();
            foreach (StepItemModel item in status.StepItemList)
            {
                StepItemList.Add((StepItemModel)item.Clone());
            }
            EditingStep = status.EditingStep;
            IsShowDetail = status.IsShowDetail;
            if (EditingStep != null)
                EditingStep.IsModified = true;
        }
    }
}
