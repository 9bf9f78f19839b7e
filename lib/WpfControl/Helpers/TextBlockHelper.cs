using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfControl.Helpers
{
    /// <summary>
    /// TextBlock附加属性
    /// </summary>
    public static class TextBlockHelper
    {
        /// <summary>
        /// 是否被搜索到，搜索到的文字高亮显示
        /// </summary>
        public static readonly DependencyProperty IsFoundProperty =
            DependencyProperty.RegisterAttached("IsFound", typeof(bool), typeof(TextBlockHelper), new PropertyMetadata(false, OnIsFoundChanged));

        public static bool GetIsFound(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFoundProperty);
        }

        public static void SetIsFound(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFoundProperty, value);
        }

        private static void OnIsFoundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBlock textBlock = d as TextBlock;
            if (textBlock == null)
            {
                return;
            }
            if ((bool)e.NewValue)
            {
                textBlock.Background = Brushes.Yellow;
            }
            else
            {
                textBlock.ClearValue(TextBlock.BackgroundProperty);
            }
        }
    }
}
