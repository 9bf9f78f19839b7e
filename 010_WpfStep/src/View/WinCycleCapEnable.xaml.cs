/*
 * Edits one of two settings, chosen by IsCycleCap: the cycle capacity check T (a flag plus two
 * text values) or the capacity/count flags T2. The caller sets T, T2 and the mode before showing.
 * On Loaded, their values are copied into the Check and Temp properties and the window binds to
 * itself. OK validates the input, builds a fresh T or T2 from the edited values and leaves the
 * other object as it was. Cancel just closes.
 */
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
    /// 循环容量检查(T)与容量累计/次数计数(T2, IsCycleCap 为 false 时)的开关窗口
    /// </summary>
    public partial class WinCycleCapEnable : WindowPopup, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public WinStartType StartType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsEditable => !IsReadOnly;

        /// <summary>
        /// true 编辑循环容量检查 T, false 编辑容量累计/次数计数 T2
        /// </summary>
        public bool IsCycleCap { get; set; } = true;

        public bool IsCapCount => !IsCycleCap;

        public CycleCapEnableType T { get; set; } = new CycleCapEnableType();

        public CapCountEnableType T2 { get; set; } = new CapCountEnableType();

        /// <summary>
        /// These are working copies of the fields of T and T2, bound by the view. T and T2 are only
        /// replaced on OK, so Cancel leaves them exactly as given.
        /// </summary>
        public bool CheckCycleCap { get; set; }
        public string TempT { get; set; }
        public string TempT2 { get; set; }

        public bool CheckCapCount { get; set; }
        public bool CheckCount { get; set; }

        public WinCycleCapEnable()
        {
            InitializeComponent();
            this.Loaded += Win_Loaded;
        }

        /// <summary>
        /// T、T2 在窗口加载前设置
        /// </summary>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            if (T != null)
            {
                this.CheckCycleCap = T.IsCycleCap;
                this.TempT = T.T;
                this.TempT2 = T.T2;
            }
            if (T2 != null)
            {
                this.CheckCapCount = T2.IsCapCount;
                this.CheckCount = T2.IsCount;
            }
            // DataContext is assigned only after the working copies are filled, so the bindings
            // read the loaded values when they are first evaluated.
            this.DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsCycleCap)
            {
                // With the check enabled, both values must be non-blank; otherwise the error is
                // shown and the window stays open. With the check off, blank values pass and are
                // stored as empty strings.
                if (this.CheckCycleCap && (string.IsNullOrWhiteSpace(this.TempT) || string.IsNullOrWhiteSpace(this.TempT2)))
                {
                    MessageBoxEx.ShowError(Resource.valueEmpty, Resource.error);
                    return;
                }
                this.T = new CycleCapEnableType { IsCycleCap = this.CheckCycleCap, T = this.TempT ?? string.Empty, T2 = this.TempT2 ?? string.Empty };
            }
            else
            {
                // Only the object for the current mode is rebuilt; the other keeps the instance
                // the caller set.
                this.T2 = new CapCountEnableType { IsCapCount = this.CheckCapCount, IsCount = this.CheckCount };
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
