/*
 * Pairs a checkbox state with a view type and shows it through SysConfigParam.Text for that type.
 */
using Common;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 选中操作
    /// </summary>
    public class DataGridViewTypeModel
    {
        public bool IsChecked { get; set; }
        public SysConfigParam.View_Type ViewType { get; set; }
        public override string ToString()
        {
            return Common.SysConfigParam.Text(this.ViewType);
        }
    }
}
