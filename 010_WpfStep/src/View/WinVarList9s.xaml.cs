/*
 * Variable list for a 9-series step, working in one of two modes set through VarType before the
 * window is shown. In ALL mode, the grid lists every VarItem from DicVarTypeItem, which comes from
 * SetStep or is assigned directly. OK or a double-click then returns the selected item and an
 * auxiliary channel number. In RTDF mode, the grid shows name/description rows for the step's
 * real-time and data parameters, and the aux panel and OK are hidden, so the list is view-only.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using static Steps.ViewGlobalPrt;

namespace WpfStep.View
{
    /// <summary>
    /// 9系列工步的变量列表: ALL 时从工步变量中选一个(可带辅助通道号), RTDF 时列出工步的实时参数与数据参数
    /// </summary>
    public partial class WinVarList9s : WpfControl.Controls.WindowPopup
    {
        private Step9 _step;

        public WinVarList9s()
        {
            InitializeComponent();
            Loaded += WinVarList9s_Loaded;
        }

        public Step9VarType VarType { get; set; } = Step9VarType.ALL;

        public WpfCommon.WinStartType StartType { get; set; } = WpfCommon.WinStartType.Modal;

        public Dictionary<VarItem.Types, List<VarItem>> DicVarTypeItem { get; set; } = new Dictionary<VarItem.Types, List<VarItem>>();

        /// <summary>
        /// 选中的变量与辅助通道号(0 为不带)
        /// </summary>
        public VarItem CurrVarItem { get; private set; }

        public int CurrAuxID { get; private set; }

        /// <summary>
        /// SetStep must be called before the window loads. A null step keeps whatever dictionary
        /// was already assigned.
        /// </summary>
        public void SetStep(Step9 step)
        {
            _step = step;
            if (step != null)
            {
                DicVarTypeItem = step.DicVarTypeItem;
            }
        }

        private void WinVarList9s_Loaded(object sender, RoutedEventArgs e)
        {
            if (VarType == Step9VarType.RTDF)
            {
                List<object> rows = new List<object>();
                if (_step != null)
                {
                    // Real-time parameters show DisplayName, falling back to Name when it is
                    // blank. Data parameters show their TypeName.
                    rows.AddRange(_step.Rt.Select(p => new { Name = string.IsNullOrWhiteSpace(p.DisplayName) ? p.Name : p.DisplayName, p.Description }));
                    rows.AddRange(_step.Df.Select(p => new { Name = p.TypeName, p.Description }));
                }
                dataGridVar.ItemsSource = rows;
                panelAux.Visibility = Visibility.Collapsed;
                btnOk.Visibility = Visibility.Collapsed;
                return;
            }
            // All type groups are flattened into one list. A null dictionary gives an empty grid.
            dataGridVar.ItemsSource = (DicVarTypeItem ?? new Dictionary<VarItem.Types, List<VarItem>>()).Values.SelectMany(p => p).ToList();
        }

        private void DataGridVar_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // OK's visibility is what separates the modes, so a double-click selects only in ALL
            // mode.
            if (btnOk.Visibility == Visibility.Visible)
            {
                OkButton_Click(sender, e);
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            CurrVarItem = dataGridVar.SelectedItem as VarItem;
            if (CurrVarItem == null)
            {
                // With no VarItem selected, OK does nothing and the dialog stays open.
                return;
            }
            int auxId;
            // Non-numeric or empty aux text gives 0, which means no auxiliary channel.
            int.TryParse(txtAuxID.Text, out auxId);
            CurrAuxID = auxId;
            this.DialogResult = true;
        }
    }
}
