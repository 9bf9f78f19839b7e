/*
 * A WPF content control that adds three dependency properties to ContentControl: a header string,
 * a flag marking the control as the title of a group of settings, and a flag for collapsing its
 * content. The class itself reads none of these values. Any visible effect of them comes from the
 * default style that the static constructor ties to this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfControl.Controls
{
    /// <summary>
    /// 配置项容器：标题加内容，标题容器（IsConfigTitle）开始一组配置，IsCollapsed时收起内容
    /// 模板在 Themes/Generic.xaml
    /// </summary>
    public class ConfigContainer : ContentControl
    {
        /// <summary>
        /// Defaults to string.Empty rather than null, so an unset header reads back as an empty
        /// string.
        /// </summary>
        public static readonly DependencyProperty ConfigHeaderProperty =
            DependencyProperty.Register(nameof(ConfigHeader), typeof(string), typeof(ConfigContainer), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty IsConfigTitleProperty =
            DependencyProperty.Register(nameof(IsConfigTitle), typeof(bool), typeof(ConfigContainer), new PropertyMetadata(false));

        public static readonly DependencyProperty IsCollapsedProperty =
            DependencyProperty.Register(nameof(IsCollapsed), typeof(bool), typeof(ConfigContainer), new PropertyMetadata(false));

        static ConfigContainer()
        {
            // Overriding DefaultStyleKey makes WPF look up a style keyed by ConfigContainer
            // instead of ContentControl's. Without it, the control would render as a plain
            // ContentControl and the three properties would show nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConfigContainer), new FrameworkPropertyMetadata(typeof(ConfigContainer)));
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string ConfigHeader
        {
            get { return (string)GetValue(ConfigHeaderProperty); }
            set { SetValue(ConfigHeaderProperty, value); }
        }

        /// <summary>
        /// 是否是一组配置的标题（导航树的一级节点）
        /// </summary>
        public bool IsConfigTitle
        {
            get { return (bool)GetValue(IsConfigTitleProperty); }
            set { SetValue(IsConfigTitleProperty, value); }
        }

        /// <summary>
        /// 是否收起内容
        /// </summary>
        public bool IsCollapsed
        {
            get { return (bool)GetValue(IsCollapsedProperty); }
            set { SetValue(IsCollapsedProperty, value); }
        }
    }
}
