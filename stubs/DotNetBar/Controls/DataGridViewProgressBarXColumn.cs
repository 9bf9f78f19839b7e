// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// 进度列: 单元格的值(0-100)显示为百分数
    /// </summary>
    public class DataGridViewProgressBarXColumn : DataGridViewTextBoxColumn
    {
        public string Text { get; set; }

        public DataGridViewProgressBarXColumn()
        {
            DefaultCellStyle.Format = "0'%'";
        }
    }
}
