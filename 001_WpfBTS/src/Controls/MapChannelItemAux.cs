using System.Windows;
using System.Windows.Controls;
using WpfCommon.Models;

namespace WpfBTS.Controls
{
    /// <summary>
    /// 映射窗口里一个辅助通道的格子(DataContext 为 MapAuxChlModel), 选中时边框加亮
    /// </summary>
    public class MapChannelItemAux : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(MapChannelItemAux), new PropertyMetadata(false, OnIsSelectedChanged));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MapChannelItemAux item = (MapChannelItemAux)d;
            MapAuxChlModel model = item.DataContext as MapAuxChlModel;
            if (model != null)
            {
                model.IsSelected = (bool)e.NewValue;
            }
            item.BorderThickness = new Thickness((bool)e.NewValue ? 2 : 1);
        }
    }
}
