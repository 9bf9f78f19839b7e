/*
 * Keeps the device's real channels as ResetChlMapNodeModel wrappers in ListMap and leaves drawing
 * to delegates that the window sets. InitListMap runs first and sizes the main map. AddExitMap
 * then marks existing mappings through Action_AddExitMap and copies the result back to the
 * wrappers. CheckAuxType validates the mappings before saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Common;
using WpfBTS.Models;
using WpfControl.Utils;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 通道映射重设窗体 (WinResetChlMap) 的视图模型: 设备的实际通道列表(ListMap), 映射图由窗体绑定的四个动作画出
    /// </summary>
    public class WinResetChlMapViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 映射图每单元的主通道数
        /// </summary>
        public const uint CHL_EACH_UNIT = 8;
        /// <summary>
        /// 每个主通道的辅助通道数
        /// </summary>
        public const uint AUX_EACH_MAIN = 256;
        /// <summary>
        /// 展开的辅助通道每行个数
        /// </summary>
        public const uint AUX_EACH_ROW = 8;

        public event PropertyChangedEventHandler PropertyChanged;

        public Action<uint, uint, uint, uint, List<int>> Action_InitMainMap;
        public Action<uint, uint, uint, uint> Action_InitAuxMap;
        public Action<List<MapNodeChl>, uint, uint, uint, uint, bool> Action_AddExitMap;
        public Action<List<MapNodeChl>, uint, uint, uint, uint, ChlType.type, uint, bool> ActionAddExitMap;

        public DevType.type DevType { get; set; }

        public ObservableCollection<ResetChlMapNodeModel> ListMap { get; set; } = new ObservableCollection<ResetChlMapNodeModel>();

        public ResetChlMapNodeModel SelectListChl { get; set; }

        /// <summary>
        /// 辅助通道窗口里改过映射
        /// </summary>
        public bool Edited { get; set; }

        public bool IsDragMainChl { get; set; }

        /// <summary>
        /// 设备的实际通道: 按实际通道号排列, 映射图每单元 CHL_EACH_UNIT 个主通道, 单元数够放下全部主通道
        /// </summary>
        public void InitListMap(List<MapNodeChl> listMap)
        {
            ListMap = new ObservableCollection<ResetChlMapNodeModel>(listMap.OrderBy(n => n.RealChlID).Select(n => new ResetChlMapNodeModel(n)));
            uint mainCount = (uint)listMap.Count(n => n.IsMain);
            // Ceiling division with a floor of one: 20 main channels give (20 + 7) / 8 = 3 units,
            // 8 give 1, and none still give 1.
            uint unitCount = Math.Max(1, (mainCount + CHL_EACH_UNIT - 1) / CHL_EACH_UNIT);
            Action_InitMainMap?.Invoke(unitCount, CHL_EACH_UNIT, AUX_EACH_MAIN, AUX_EACH_ROW, null);
        }

        /// <summary>
        /// 已有的映射: 实际通道 nRealID 映射在单元-通道-辅助通道上, bAllowMap 为假时不能改
        /// </summary>
        public void AddExitMap(int nUnitID, int nChlID, uint nAuxID, int nRealID, bool bAllowMap)
        {
            // The view's delegate gets the raw MapNodeChl list. The loop then copies each node's
            // IsMaped onto its wrapper, so the list shows the same state.
            Action_AddExitMap?.Invoke(ListMap.Select(m => m.NodeMap).ToList(), (uint)nUnitID, (uint)nChlID, nAuxID, (uint)nRealID, bAllowMap);
            foreach (var item in ListMap)
            {
                item.IsMaped = item.NodeMap.IsMaped;
            }
        }

        /// <summary>
        /// 保存前的检查: 每个已映射的辅助通道所在的主通道也已映射
        /// </summary>
        public bool CheckAuxType()
        {
            // The unit and channel positions taken by mapped main channels.
            var mains = ListMap.Where(m => m.NodeMap.IsMain && m.NodeMap.IsMaped).Select(m => m.NodeMap.MapChannel).ToList();
            foreach (var aux in ListMap.Where(m => !m.NodeMap.IsMain && m.NodeMap.IsMaped))
            {
                var map = aux.NodeMap.MapChannel;
                // An auxiliary channel mapped to unit 2, channel 3 fails unless a mapped main
                // channel sits at unit 2, channel 3. The first failure shows an error and stops
                // the check.
                if (!mains.Any(m => m.MapUnitID == map.MapUnitID && m.MapChlID == map.MapChlID))
                {
                    MessageBoxEx.ShowError(string.Format(Common.Resource.Resource.auxMapNoMainChl, aux.RealChlID, map.MapUnitID, map.MapChlID), Common.Resource.Resource.error);
                    return false;
                }
            }
            // Also true when ListMap is empty or no auxiliary channel is mapped.
            return true;
        }
    }
}
