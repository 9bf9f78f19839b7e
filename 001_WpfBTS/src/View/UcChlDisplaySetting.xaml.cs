/*
 * Runs the view model's width and font size commands once, when a slider drag finishes, not on
 * each value change during the drag; nothing runs if DataContext is another type.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WpfBTS.ViewModel;

namespace WpfBTS.View
{
    /// <summary>
    /// 通道显示设置: 宽度、字号、主通道/空闲/提示/辅助通道的显示项
    /// </summary>
    public partial class UcChlDisplaySetting : UserControl
    {
        public UcChlDisplaySetting()
        {
            InitializeComponent();
        }

        private void Slider_WidthDragCompleted(object sender, DragCompletedEventArgs e)
        {
            (DataContext as UcChlDisplaySettingViewModel)?.WidthSliderChangedCmd.Execute(null);
        }

        private void Slider_FontDragCompleted(object sender, DragCompletedEventArgs e)
        {
            (DataContext as UcChlDisplaySettingViewModel)?.FontSizeSliderChangedCmd.Execute(null);
        }
    }
}
