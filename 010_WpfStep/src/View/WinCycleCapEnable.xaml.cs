using Common;
using Common.Resource;
using System.ComponentModel;
using System.Windows;
using WpfCommon;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// 循环电容(T)与容量统计(T2, IsCycleCap 为 false 时)的参数窗口
    /// </summary>
    public partial class WinCycleCapEnable : WindowPopup, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public WinStartType StartType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsEditable => !IsReadOnly;

        /// <summary>
        /// true 编辑循环电容 T, false 编辑容量统计 T2
        /// </summary>
        public bool IsCycleCap { get; set; } = true;

        public bool IsCapCount => !IsCycleCap;

        public CycleCapEnableType T { get; set; } = new CycleCapEnableType();

        public CapCountEnableType T2 { get; set; } = new CapCountEnableType();

        public string Cap { get; set; }
        public string CapDiff { get; set; }
        public string CapRatio { get; set; }
        public string CapRatioDiff { get; set; }
        public string CapUnit { get; set; }

        public bool StartCount { get; set; }
        public bool ClearAtStart { get; set; }
        public bool AddChgCap { get; set; }

        private SystemUnit SysUnit => RuntimeData.SysConfig.SysUnit;

        public WinCycleCapEnable()
        {
            InitializeComponent();
            this.Loaded += Win_Loaded;
        }

        /// <summary>
        /// T、T2 在窗口加载前设置; 电容以设定的电容单位显示
        /// </summary>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            this.CapUnit = SysUnit.GetUnitStr(Unit.type.F);
            if (T != null)
            {
                this.Cap = SysUnit.ToDisplayValueStr(T.Cap, Unit.type.F);
                this.CapDiff = T.CapDiff;
                this.CapRatio = T.CapRatio;
                this.CapRatioDiff = T.CapRatioDiff;
            }
            if (T2 != null)
            {
                this.StartCount = T2.StartCount;
                this.ClearAtStart = T2.ClearAtStart;
                this.AddChgCap = T2.AddChgCap;
            }
            this.DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsCycleCap)
            {
                if (string.IsNullOrWhiteSpace(this.Cap) || string.IsNullOrWhiteSpace(this.CapDiff)
                    || string.IsNullOrWhiteSpace(this.CapRatio) || string.IsNullOrWhiteSpace(this.CapRatioDiff))
                {
                    MessageBoxEx.ShowError(Resource.valueEmpty, Resource.error);
                    return;
                }
                this.T = new CycleCapEnableType
                {
                    Cap = SysUnit.ToBaseValueStr(this.Cap, Unit.type.F),
                    CapDiff = this.CapDiff,
                    CapRatio = this.CapRatio,
                    CapRatioDiff = this.CapRatioDiff
                };
            }
            else
            {
                this.T2 = new CapCountEnableType { StartCount = this.StartCount, ClearAtStart = this.ClearAtStart, AddChgCap = this.AddChgCap };
            }

            // DialogResult may only be set on a window shown with ShowDialog.
            if (WindowBase.IsModal((Window)this) && !IsReadOnly)
            {
                this.DialogResult = true;
            }
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
