/*
 * Holds one unit-channel cell of the map: the main node mapped to it, the aux nodes mapped under
 * it and the rectangles the panel's layout writes. Aux slots are numbered 1..AuxCount, and a slot
 * is taken when an aux node's MapAuxChlID equals it; NextAuxID finds free slots and AuxRect places
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WpfBTS.Models;

namespace WpfBTS.ChlMap
{
    /// <summary>
    /// 映射图上的一个主通道格子(单元号-通道号): 映射到它的主通道和辅助通道, 展开时其下为辅助通道格子
    /// </summary>
    public class PanelChl
    {
        /// <summary>
        /// 格子的主通道
        /// </summary>
        public class MainChl
        {
            public MapNodeChl Node { get; set; }
            public bool IsMaped { get { return Node != null; } }
            /// <summary>
            /// 为假时(通道在测试或并联中)映射不能改
            /// </summary>
            public bool AllowMap { get; set; } = true;
        }

        public uint UnitID { get; private set; }
        public uint ChlID { get; private set; }
        /// <summary>
        /// 辅助通道数(辅助通道号 1..AuxCount)
        /// </summary>
        public uint AuxCount { get; set; }
        public bool Expanded { get; set; }
        public MainChl MainPanel { get; } = new MainChl();
        /// <summary>
        /// Kept in the order the nodes were mapped, not by aux ID; lookups go by each node's
        /// MapAuxChlID.
        /// </summary>
        public List<MapNodeChl> AuxNodes { get; } = new List<MapNodeChl>();
        /// <summary>
        /// The whole cell including its expanded aux rows; Relayout sets it, and it is used for hit
        /// testing.
        /// </summary>
        public Rect Rect { get; set; }
        public Rect MainRect { get; set; }
        public Rect AuxCountRect { get; set; }

        public PanelChl(uint unitID, uint chlID, uint auxCount)
        {
            UnitID = unitID;
            ChlID = chlID;
            AuxCount = auxCount;
        }

        public bool IsEmpty
        {
            // A cell with neither a main nor an aux node; OnMenuMain removes such cells in extra
            // columns.
            get { return !MainPanel.IsMaped && AuxNodes.Count == 0; }
        }

        /// <summary>
        /// 最小的空辅助通道号, 没有时为 0
        /// </summary>
        public uint NextAuxID()
        {
            // Scans slots upward and returns the first that no aux node holds. Example: AuxCount 4
            // with slots 1, 2 and 4 taken gives 3.
            for (uint id = 1; id <= AuxCount; id++)
            {
                if (!AuxNodes.Any(n => n.MapChannel.MapAuxChlID == id))
                {
                    return id;
                }
            }
            return 0;
        }

        /// <summary>
        /// 展开时辅助通道 auxID 的格子, 每行 eachRow 个
        /// </summary>
        public Rect AuxRect(uint auxID, uint eachRow, double width, double height)
        {
            uint index = auxID - 1;
            // Fills rows of eachRow cells below the main part. Example: eachRow 8, auxID 10 gives
            // index 9, so column 1, row 1, which is 48 to the right and 20 below with default
            // sizes.
            return new Rect(MainRect.Left + (index % eachRow) * width, MainRect.Bottom + (index / eachRow) * height, width, height);
        }
    }
}
