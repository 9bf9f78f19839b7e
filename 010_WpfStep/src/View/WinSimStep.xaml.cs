/*
 * Edits a copy of simulation step parameters in a dialog: the data file path, the mode text and
 * the multiplier. Browse puts a chosen file into the path box. OK writes the fields into the copy,
 * which the caller reads from SimParam after a true result.
 */
using System.Globalization;
using System.Windows;
using Common;
using Microsoft.Win32;

namespace WpfStep.View
{
    /// <summary>
    /// 模拟工步的参数: 模拟数据文件、模式与倍率; 确定后 SimParam 为编辑结果(给定参数的副本, 其余设置与数据不变)
    /// </summary>
    public partial class WinSimStep : WpfControl.Controls.WindowPopup
    {
        public WinSimStep(SimStepParam simParam)
        {
            InitializeComponent();
            SimParam = simParam == null ? new SimStepParam() : simParam.Clone();
            txtSimData.Text = SimParam.SimPath;
            txtSimMode.Text = SimParam.SimModeStr;
            txtSimMult.Text = SimParam.SimMult.ToString(CultureInfo.CurrentCulture);
            // Read-only state is applied on Loaded, so it can be set any time before the window is
            // shown.
            Loaded += (s, e) => btnOk.IsEnabled = !IsReadOnly;
        }

        public bool IsReadOnly { get; set; }

        public SimStepParam SimParam { get; private set; }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // A single filter entry lists text, CSV and Excel files together.
            dlg.Filter = "*.txt;*.csv;*.xls;*.xlsx|*.txt;*.csv;*.xls;*.xlsx";
            if (dlg.ShowDialog() == true)
            {
                txtSimData.Text = dlg.FileName;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            double mult;
            if (!double.TryParse(txtSimMult.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out mult))
            {
                // An unreadable multiplier falls back to 1 rather than 0.
                mult = 1;
            }
            // 换了文件: 如流程图窗口的模拟页选"链接文件", 文件放在 SimFile 读取的 SimPath, 原路径清空
            if (SimParam.SimPath != txtSimData.Text)
            {
                SimParam.ResourceTypee = SimStepParam.ResourceType.File;
                SimParam.SimPath = txtSimData.Text;
                SimParam.OldSimPath = string.Empty;
            }
            // When the path text is unchanged, ResourceTypee and OldSimPath are left as they were.
            SimParam.SimModeStr = txtSimMode.Text;
            SimParam.SimMult = mult;
            this.DialogResult = true;
        }
    }
}
