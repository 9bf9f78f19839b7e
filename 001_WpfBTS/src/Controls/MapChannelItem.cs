/*
 * Passes a main channel cell's selection change on to its MapChannelModel; nothing happens when
 * the DataContext is of another type.
 */
using WpfCommon.Models;

namespace WpfBTS.Controls
{
    /// <summary>
    /// 映射窗口里一个主通道的格子(DataContext 为 MapChannelModel)
    /// </summary>
    public class MapChannelItem : MapSelectItem
    {
        protected override void SetModelSelected(bool bSelected)
        {
            MapChannelModel model = DataContext as MapChannelModel;
            if (model != null)
            {
                model.IsSelected = bSelected;
            }
        }
    }
}
