/*
 * Pairs a checkbox state with a hidden-item view type and shows that type's text from
 * SysHideItem.Text.
 */
using Common;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 步序编辑器
    /// </summary>
    public class DataGridStepEditorViewModel
    {

        public bool IsChecked { get; set; }
        public SysHideItem.HideType ViewType { get; set; }
        public override string ToString()
        {
            return Common.SysHideItem.Text(this.ViewType);
        }
    }
}
