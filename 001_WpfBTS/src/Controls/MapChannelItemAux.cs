/*
 * Passes an aux channel cell's selection change on to its MapAuxChlModel; nothing happens when the
 * DataContext is of another type.
 */
using WpfCommon.Models;

namespace WpfBTS.Controls
{
    /// <summary>
    /// 映射窗口里一个辅助通道的格子(DataContext 为 MapAuxChlModel)
    /// </summary>
    public class MapChannelItemAux : MapSelectItem
    {
        protected override void SetModelSelected(bool bSelected)
        {
            MapAuxChlModel model = DataContext as MapAuxChlModel;
            if (model != null)
            {
                model.IsSelected = bSelected;
            }
        }
    }
}
