/*
 * Represents one real channel to be mapped and its current position. Map and UnMap always replace
 * MapChannel with a new object and set IsMaped at the same time, so a MapChannelID held elsewhere
 * keeps the position it had. The panel's undo list and its list of mappings found on opening both
 * depend on this.
 */
using Common;

namespace WpfBTS.Models
{
    /// <summary>
    /// 通道映射的一个实际通道: 类型和实际通道号, 映射到的单元-通道-辅助通道(辅助通道号0为主通道)
    /// </summary>
    public class MapNodeChl
    {
        /// <summary>
        /// 映射到的位置
        /// </summary>
        public class MapChannelID
        {
            public uint MapUnitID { get; set; }
            public uint MapChlID { get; set; }
            public uint MapAuxChlID { get; set; }
        }

        public ChlType.type ChannelType { get; private set; }
        public uint RealChlID { get; private set; }
        public bool IsMaped { get; set; }
        public MapChannelID MapChannel { get; set; } = new MapChannelID();
        /// <summary>
        /// 映射不可修改(通道在测试或并联中)
        /// </summary>
        public bool Locked { get; set; }

        public MapNodeChl(ChlType.type chlType, uint realChlID)
        {
            ChannelType = chlType;
            RealChlID = realChlID;
        }

        public bool IsMain
        {
            get { return ChannelType == ChlType.type.ChlTypeMainChl; }
        }

        public void Map(uint unitID, uint chlID, uint auxChlID)
        {
            MapChannel = new MapChannelID { MapUnitID = unitID, MapChlID = chlID, MapAuxChlID = auxChlID };
            IsMaped = true;
        }

        public void UnMap()
        {
            // The reset position has every ID at 0, so callers test IsMaped rather than reading
            // MapChannel.
            MapChannel = new MapChannelID();
            IsMaped = false;
        }
    }
}
