/*
 * Holds the state of one main channel's auxiliary map window as plain settable properties.
 * ParentVM links it to the WinResetChlMapViewModel that holds the whole device map. No logic lives
 * in this class.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WpfBTS.Models;
using WpfCommon.Models;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 一个主通道的辅助通道映射窗口 (WinResetChlMapAux): 可用的实际通道和按单元分的辅助通道
    /// </summary>
    public class WinResetChlMapAuxViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public WinResetChlMapViewModel ParentVM { get; set; }

        /// <summary>
        /// 设备全部实际通道
        /// </summary>
        public ObservableCollection<ResetChlMapNodeModel> AllListMap { get; set; }

        /// <summary>
        /// 列表按实际通道号排列
        /// </summary>
        public bool ChlSortType { get; set; }

        public ObservableCollection<ResetChlMapNodeModel> ListMap { get; set; }

        public ObservableCollection<MapAuxDeviceUnitModel> ChlUnit { get; set; }

        public ResetChlMapNodeModel SelectListChl { get; set; }

        public bool IsDragMainChl { get; set; }
    }
}
