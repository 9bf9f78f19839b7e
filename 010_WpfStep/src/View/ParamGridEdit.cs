/*
 * Shared cell-edit-ending handling for parameter grids: it finds the editing TextBox and blanks
 * empty input to null. It returns whether the row had real input.
 */
using System.Linq;
using System.Windows.Controls;
using WpfCommon.Helpers;

namespace WpfStep.View
{
    /// <summary>
    /// 参数表(脉冲、斜率)单元格编辑结束时的公共处理
    /// </summary>
    internal static class ParamGridEdit
    {
        /// <summary>
        /// 编辑框为空白时置为 null (可空的值保持未设定) 并返回 false; 有输入时返回 true,
        /// 调用者在最后一行后补一个空行并重画图表
        /// </summary>
        public static bool EndEdit(DataGridCellEditEndingEventArgs e)
        {
            // The first TextBox found inside the editing element is taken as the cell's editor.
            var textBoxes = ControlsSearchHelper.GetChildObjects<TextBox>(e.EditingElement);
            if (textBoxes?.Count == 0)
            {
                return false;
            }

            var box = textBoxes.First();
            if (string.IsNullOrWhiteSpace(box.Text))
            {
                // Text set to null rather than whitespace, so the bound value stays unset.
                box.Text = null;
                return false;
            }
            return true;
        }
    }
}
