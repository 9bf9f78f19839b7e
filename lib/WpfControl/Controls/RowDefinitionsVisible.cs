/*
 * A RowDefinition that hides its row by coercing Height to 0 and MinHeight to 0 whenever
 * Visibility is not Visible. Coercion leaves the set base values in place, so making the row
 * visible again restores its original height, such as Auto or 2*.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfControl.Controls
{
    /// <summary>
    /// 可隐藏的行定义：Visibility不为Visible时行高为0
    /// </summary>
    public class RowDefinitionsVisible : RowDefinition
    {
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register(nameof(Visibility), typeof(Visibility), typeof(RowDefinitionsVisible), new PropertyMetadata(Visibility.Visible, OnVisibilityChanged));

        static RowDefinitionsVisible()
        {
            // The default matches RowDefinition's 1*. Only a coercion callback is added.
            HeightProperty.OverrideMetadata(typeof(RowDefinitionsVisible), new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceHeight));
            MinHeightProperty.OverrideMetadata(typeof(RowDefinitionsVisible), new FrameworkPropertyMetadata(0d, null, CoerceMinHeight));
        }

        /// <summary>
        /// 行是否显示
        /// </summary>
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Coercion otherwise runs only when Height or MinHeight changes. Forcing it here makes
            // a Visibility change take effect at once.
            d.CoerceValue(HeightProperty);
            d.CoerceValue(MinHeightProperty);
        }

        private static object CoerceHeight(DependencyObject d, object baseValue)
        {
            // Both Hidden and Collapsed give a zero height.
            return ((RowDefinitionsVisible)d).Visibility == Visibility.Visible ? baseValue : new GridLength(0);
        }

        private static object CoerceMinHeight(DependencyObject d, object baseValue)
        {
            return ((RowDefinitionsVisible)d).Visibility == Visibility.Visible ? baseValue : 0d;
        }
    }
}
