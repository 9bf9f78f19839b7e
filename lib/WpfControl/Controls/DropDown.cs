/*
 * A Popup preset to open below its placement target, close on a click outside it, and allow a
 * transparent background.
 */
using System.Windows.Controls.Primitives;

namespace WpfControl.Controls
{
    /// <summary>
    /// 下拉面板：显示在目标下方，点击面板外部时关闭
    /// </summary>
    public class DropDown : Popup
    {
        public DropDown()
        {
            Placement = PlacementMode.Bottom;
            StaysOpen = false;
            AllowsTransparency = true;
        }
    }
}
