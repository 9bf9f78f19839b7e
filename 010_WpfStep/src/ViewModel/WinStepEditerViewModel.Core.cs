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
