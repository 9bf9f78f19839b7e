/*
 * Serves as the base for selectable channel cells. Setting IsSelected runs the change callback,
 * which hands the new value to the subclass's SetModelSelected and widens the border from 1 to 2.
 * The callback runs only when the value actually changes, so setting the same value again does not
 * touch the model.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfBTS.Controls
{
    /// <summary>
    /// 映射窗口里可选中的通道格子, 选中时边框加亮并告诉它的模型
    /// </summary>
    public abstract class MapSelectItem : ContentControl
    {
        /// <summary>
        /// Unselected by default, so the model is only told about a selection once one happens.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(MapSelectItem), new PropertyMetadata(false, OnIsSelectedChanged));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// 把选中状态写到 DataContext 的模型上
        /// </summary>
        protected abstract void SetModelSelected(bool bSelected);

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MapSelectItem item = (MapSelectItem)d;
            item.SetModelSelected((bool)e.NewValue);
            item.BorderThickness = new Thickness((bool)e.NewValue ? 2 : 1);
        }
    }
}
