using Common;
using Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;
using WpfCommon.Service;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 9系工步编辑器: 其余分部中调用而未写出的成员
    /// </summary>
    public partial class WinStepEditer9sViewModel
    {
        private ObservableCollection<StepModel> _stepFiles = new ObservableCollection<StepModel>();

        private StepItemModel9s _selectedStepItem;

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
            Application.Current?.Dispatcher.Invoke(new Action(() => LoadStep(step as Step9)));
        }
    }
}
