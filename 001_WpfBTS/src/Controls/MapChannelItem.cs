using System.Windows;
using System.Windows.Controls;
using WpfCommon.Models;

namespace WpfBTS.Controls
{
    /// <summary>
    /// 映射窗口里一个主通道的格子(DataContext 为 MapChannelModel), 选中时边框加亮
    /// </summary>
    public class MapChannelItem : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(MapChannelItem), new PropertyMetadata(false, OnIsSelectedChanged));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MapChannelItem item = (MapChannelItem)d;
            MapChannelModel model = item.DataContext as MapChannelModel;
            if (model != null)
            {
                model.IsSelected = (bool)e.NewValue;
            }
            item.BorderThickness = new Thickness((bool)e.NewValue ? 2 : 1);
        }
    }
}
