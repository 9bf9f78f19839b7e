/*
 * Draws and edits a grid of unit-channel cells to which real channels are mapped. The Init and
 * AddExitMap methods build the cells and record the mapping found on opening. Every later edit
 * goes through Apply, which stores each node's previous mapping in one change list, and then
 * EndOp, which pushes that list on the undo stack and lays the cells out again. MapNode and
 * UnMapNode keep a node's own MapChannel in step with the cell's MainPanel and AuxNodes. Mouse
 * handlers hit-test against the rectangles Relayout computes, and CurrPanelChl stores the last
 * point so a later double click acts where the pointer last was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using JalraVel.Views;
using WpfBTS.Models;
using WpfBTS.ViewModel;
using WpfControl.Utils;

namespace WpfBTS.ChlMap
{
    /// <summary>
    /// 通道映射图: 每个单元一行主通道格子, 格子右上角为映射到它的辅助通道数(点击展开/收起辅助通道格子)。
    /// 实际通道(MapNodeChl)从通道列表拖到格子上即映射到该单元-通道(-辅助通道); 每次改动可撤销
    /// </summary>
    public class ChlMapPanel : Control
    {
        /// <summary>
        /// Sizes in device-independent units: a cell's main part is CellWidth by CellHeight, aux
        /// cells are AuxWidth by AuxHeight, the count box sits in the main part's top-right corner,
        /// and Gap separates columns and rows.
        /// </summary>
        private const double CellWidth = 96;
        private const double CellHeight = 44;
        private const double AuxWidth = 48;
        private const double AuxHeight = 20;
        private const double CountWidth = 30;
        private const double CountHeight = 16;
        private const double Gap = 4;

        /// <summary>
        /// 一次改动前各通道的映射(null 为未映射)
        /// </summary>
        private class Change
        {
            public MapNodeChl Node;
            /// <summary>
            /// Null when the node was unmapped. Otherwise it is the node's MapChannel object, which
            /// Map replaces rather than edits, so it keeps the old position.
            /// </summary>
            public MapNodeChl.MapChannelID OldMap;
        }

        /// <summary>
        /// All cells; Relayout, drawing and every hit test run over this list.
        /// </summary>
        private readonly List<PanelChl> _listPanel = new List<PanelChl>();
        /// <summary>
        /// Every node seen by SetNodes or Apply. Menu actions that act on all nodes use this list,
        /// not only the list passed in.
        /// </summary>
        private readonly List<MapNodeChl> _listNode = new List<MapNodeChl>();
        /// <summary>
        /// Each entry is the change list of one user action; OnMenuUndo pops and reverses one whole
        /// action.
        /// </summary>
        private readonly Stack<List<Change>> _undo = new Stack<List<Change>>();
        /// <summary>
        /// 打开时已有的映射, 默认映射恢复到它
        /// </summary>
        private readonly List<Change> _listExitMap = new List<Change>();
        /// <summary>
        /// Default aux count given to cells that GetPanel creates later.
        /// </summary>
        private uint _auxCountEachMain;
        /// <summary>
        /// Aux cells per row when a cell is expanded. Both init methods keep it at least 1 because
        /// layout divides by it.
        /// </summary>
        private uint _auxCountEachRow = 8;
        /// <summary>
        /// Written on every CurrPanelChl call and reused by OnMouseDoubleClick.
        /// </summary>
        private Point _lastPoint;
        /// <summary>
        /// Cell under the pointer, drawn with a blue border; changed only in OnMouseMove.
        /// </summary>
        private PanelChl _hover;

        public DevType.type DevTypee { get; set; }

        /// <summary>
        /// Set by any action that recorded a change and by undo; only InitMainMap clears it.
        /// </summary>
        public bool IsChanged { get; private set; }

        #region 初始化
        /// <summary>
        /// Resets all state, so it must run before InitAuxMap and AddExitMap. It builds one cell
        /// per unit 1..nRowCount and channel 1..nColCount, skipping units missing from
        /// listDisplayUnit when that list is given. Example: 3 rows, 2 columns, list {2} gives only
        /// cells 2-1 and 2-2.
        /// </summary>
        public void InitMainMap(uint nRowCount, uint nColCount, uint nAuxCountEachMain, uint nAuxCountEachRow, List<int> listDisplayUnit = null)
        {
            _listPanel.Clear();
            _listNode.Clear();
            _undo.Clear();
            _listExitMap.Clear();
            IsChanged = false;
            _auxCountEachMain = nAuxCountEachMain;
            _auxCountEachRow = Math.Max(1, nAuxCountEachRow);
            for (uint unit = 1; unit <= nRowCount; unit++)
            {
                if (listDisplayUnit != null && !listDisplayUnit.Contains((int)unit))
                {
                    continue;
                }
                for (uint chl = 1; chl <= nColCount; chl++)
                {
                    _listPanel.Add(new PanelChl(unit, chl, nAuxCountEachMain));
                }
            }
            Relayout();
        }

        /// <summary>
        /// Overrides one cell's aux count; GetPanel creates the cell if it was filtered out or lies
        /// beyond the columns.
        /// </summary>
        public void InitAuxMap(uint nUnitID, uint nChlID, uint nAuxCount, uint nAuxCountEachRow)
        {
            GetPanel(nUnitID, nChlID).AuxCount = nAuxCount;
            _auxCountEachRow = Math.Max(1, nAuxCountEachRow);
            Relayout();
        }

        public void AddExitMap(List<MapNodeChl> listMap, uint nUnitID, uint nChlID, uint nAuxID, uint nRealID, bool bAllowMap)
        {
            // Matches on real channel ID alone and takes the first match.
            AddExitMap(listMap.FirstOrDefault(n => n.RealChlID == nRealID), listMap, nUnitID, nChlID, nAuxID, bAllowMap);
        }

        public void AddExitMap(List<MapNodeChl> listMap, uint nUnitID, uint nChlID, uint nAuxChlID, uint nRealChlID, ChlType.type chlType, uint nTypeID, bool bAllowMap)
        {
            // Matches on both real ID and channel type, so a main and an aux channel that share a
            // real ID are told apart.
            AddExitMap(listMap.FirstOrDefault(n => n.RealChlID == nRealChlID && n.ChannelType == chlType), listMap, nUnitID, nChlID, nAuxChlID, bAllowMap);
        }

        /// <summary>
        /// Records one existing mapping as the baseline. The whole list is registered even when no
        /// node matches. If the aux ID exceeds the cell's count, the count grows to fit (a cell
        /// with 4 aux slots and nAuxID 6 becomes 6). When bAllowMap is false the node is locked,
        /// and for a main mapping the cell is greyed out so nothing can be dropped on it.
        /// </summary>
        private void AddExitMap(MapNodeChl node, List<MapNodeChl> listMap, uint nUnitID, uint nChlID, uint nAuxID, bool bAllowMap)
        {
            SetNodes(listMap);
            if (node == null)
            {
                return;
            }
            PanelChl pan = GetPanel(nUnitID, nChlID);
            if (nAuxID > pan.AuxCount)
            {
                pan.AuxCount = nAuxID;
            }
            MapNode(node, pan, nAuxID);
            node.Locked = !bAllowMap;
            if (nAuxID == 0)
            {
                pan.MainPanel.AllowMap = bAllowMap;
            }
            // Saves the MapChannel object that Map just created; OnMenuAuxDefault restores to it.
            // It is not put on the undo stack, so IsChanged stays false after loading.
            _listExitMap.Add(new Change { Node = node, OldMap = node.MapChannel });
            Relayout();
        }
        #endregion

        #region 映射
        /// <summary>
        /// Adds only nodes not already known, compared by reference, so repeated calls with the
        /// same list add nothing.
        /// </summary>
        private void SetNodes(List<MapNodeChl> listMap)
        {
            foreach (var node in listMap.Where(n => !_listNode.Contains(n)))
            {
                _listNode.Add(node);
            }
        }

        /// <summary>
        /// 单元-通道的格子, 没有时新建
        /// </summary>
        private PanelChl GetPanel(uint unitID, uint chlID)
        {
            PanelChl pan = _listPanel.FirstOrDefault(p => p.UnitID == unitID && p.ChlID == chlID);
            if (pan == null)
            {
                // New cells get the default aux count and are laid out at once so hit tests see
                // them. Restore and OnMenuAuxDefault rely on this to bring back cells that
                // OnMenuMain removed.
                pan = new PanelChl(unitID, chlID, _auxCountEachMain);
                _listPanel.Add(pan);
                Relayout();
            }
            return pan;
        }

        private PanelChl PanelOf(MapNodeChl node)
        {
            // Null for an unmapped node, and also when no cell exists at the node's unit-channel.
            if (!node.IsMaped)
            {
                return null;
            }
            return _listPanel.FirstOrDefault(p => p.UnitID == node.MapChannel.MapUnitID && p.ChlID == node.MapChannel.MapChlID);
        }

        private void MapNode(MapNodeChl node, PanelChl pan, uint auxID)
        {
            // Unmapping first keeps a node in at most one slot. The target slot is not checked
            // here; callers pick it through CanDrop or NextAuxID.
            UnMapNode(node);
            node.Map(pan.UnitID, pan.ChlID, auxID);
            if (auxID == 0)
            {
                pan.MainPanel.Node = node;
            }
            else
            {
                pan.AuxNodes.Add(node);
            }
        }

        private void UnMapNode(MapNodeChl node)
        {
            PanelChl pan = PanelOf(node);
            if (pan != null)
            {
                // The node may be the main node or one of the aux nodes, so both places are
                // cleared; Remove does nothing if it is absent.
                if (pan.MainPanel.Node == node)
                {
                    pan.MainPanel.Node = null;
                }
                pan.AuxNodes.Remove(node);
            }
            node.UnMap();
        }

        /// <summary>
        /// 一次改动: 记下原映射后映射到 pan 的 auxID(pan 为 null 时取消映射)
        /// </summary>
        private void Apply(List<Change> op, MapNodeChl node, PanelChl pan, uint auxID)
        {
            // A dragged node may not be registered yet; adding it here lets later menu actions see
            // it.
            if (!_listNode.Contains(node))
            {
                _listNode.Add(node);
            }
            // The old position must be captured before MapNode or UnMapNode replace MapChannel.
            op.Add(new Change { Node = node, OldMap = node.IsMaped ? node.MapChannel : null });
            if (pan == null)
            {
                UnMapNode(node);
            }
            else
            {
                MapNode(node, pan, auxID);
            }
        }

        /// <summary>
        /// 改动做完: 有改动时入撤销栈
        /// </summary>
        private void EndOp(List<Change> op)
        {
            // Empty change lists are not pushed, so undo never pops a no-op, but Relayout still
            // runs.
            if (op.Count > 0)
            {
                _undo.Push(op);
                IsChanged = true;
            }
            Relayout();
        }

        private void Restore(MapNodeChl node, MapNodeChl.MapChannelID map)
        {
            if (map == null)
            {
                UnMapNode(node);
            }
            else
            {
                // GetPanel recreates the cell if it has since been removed.
                MapNode(node, GetPanel(map.MapUnitID, map.MapChlID), map.MapAuxChlID);
            }
        }

        private List<MapNodeChl> FreeAux(List<MapNodeChl> listMap)
        {
            SetNodes(listMap);
            // Free aux channels: not main, not mapped and not locked, in real-ID order, so each
            // action fills slots in a stable order.
            return _listNode.Where(n => !n.IsMain && !n.IsMaped && !n.Locked).OrderBy(n => n.RealChlID).ToList();
        }

        private List<PanelChl> MapedMain()
        {
            // Only cells whose main is mapped and movable receive aux channels, ordered by unit
            // and then channel.
            return _listPanel.Where(p => p.MainPanel.IsMaped && p.MainPanel.AllowMap).OrderBy(p => p.UnitID).ThenBy(p => p.ChlID).ToList();
        }

        /// <summary>
        /// 辅助通道平均分给已映射的主通道(每个主通道相连的一段); byType 时每种类型各自平均
        /// </summary>
        private void MapAuxAvg(List<MapNodeChl> listMap, bool byType)
        {
            var op = new List<Change>();
            List<PanelChl> mains = MapedMain();
            if (mains.Count > 0)
            {
                // With byType false every node gets the same key, so all free aux channels form
                // one group.
                foreach (var group in FreeAux(listMap).GroupBy(n => byType ? n.ChannelType : ChlType.type.Main))
                {
                    List<MapNodeChl> list = group.ToList();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Splits the group into contiguous runs. Example: 10 aux and 4 mains give
                        // indexes 0,0,0,1,1,2,2,2,3,3 (i=3: 12/10=1; i=7: 28/10=2).
                        PanelChl pan = mains[i * mains.Count / list.Count];
                        uint auxID = pan.NextAuxID();
                        // A full cell returns 0 and the node is left unmapped rather than moved to
                        // another cell.
                        if (auxID != 0)
                        {
                            Apply(op, list[i], pan, auxID);
                        }
                    }
                }
            }
            EndOp(op);
        }

        /// <summary>
        /// 辅助通道依次填满主通道(每个最多 nEach 个, 0 为格子的辅助通道数); byType 时每种类型从第一个主通道重新开始
        /// </summary>
        private void MapAuxFill(List<MapNodeChl> listMap, bool byType, uint nEach)
        {
            var op = new List<Change>();
            List<PanelChl> mains = MapedMain();
            foreach (var group in FreeAux(listMap).GroupBy(n => byType ? n.ChannelType : ChlType.type.Main))
            {
                // The index and per-cell counts restart for each group, so with byType each type
                // fills again from the first main; slots already taken by an earlier group still
                // count as full.
                int index = 0;
                var count = new Dictionary<PanelChl, uint>();
                foreach (var node in group)
                {
                    // Skips cells that are full or that already took nEach nodes from this group.
                    // Example: nEach 2, three roomy mains and 5 nodes go to mains 0,0,1,1,2.
                    while (index < mains.Count && (mains[index].NextAuxID() == 0 || (nEach != 0 && count.ContainsKey(mains[index]) && count[mains[index]] >= nEach)))
                    {
                        index++;
                    }
                    if (index >= mains.Count)
                    {
                        // Once every cell is passed, the rest of this group stays unmapped; the
                        // next group starts again at index 0.
                        break;
                    }
                    Apply(op, node, mains[index], mains[index].NextAuxID());
                    count[mains[index]] = (count.ContainsKey(mains[index]) ? count[mains[index]] : 0) + 1;
                }
            }
            EndOp(op);
        }

        /// <summary>
        /// 辅助通道 node 及其后同类型的未映射通道依次映射到前 nMainCount 个已映射的主通道, 每个一个
        /// </summary>
        private void MapToMainChls(MapNodeChl node, int nMainCount)
        {
            if (node.IsMain || node.Locked)
            {
                return;
            }
            var op = new List<Change>();
            // Candidates are unmapped, unlocked nodes of the same type with a higher real ID, in
            // ascending order, with the clicked node placed first.
            List<MapNodeChl> list = _listNode.Where(n => n.ChannelType == node.ChannelType && !n.IsMaped && !n.Locked && n.RealChlID > node.RealChlID)
                .OrderBy(n => n.RealChlID).ToList();
            list.Insert(0, node);
            List<PanelChl> mains = MapedMain().Take(nMainCount).ToList();
            // Pairs the i-th node with the i-th main and stops at the shorter list. Example: nodes
            // R5,R6,R7 and two mains map R5 and R6 only, each to its main's lowest free slot.
            for (int i = 0; i < mains.Count && i < list.Count; i++)
            {
                uint auxID = mains[i].NextAuxID();
                if (auxID != 0)
                {
                    Apply(op, list[i], mains[i], auxID);
                }
            }
            EndOp(op);
        }
        #endregion

        #region 菜单
        /// <summary>
        /// 主通道按每单元 nChlEachUnit 个依次映射(映射不能改的主通道留在原处)
        /// </summary>
        public void OnMenuMain(uint nChlEachUnit, List<MapNodeChl> listMap)
        {
            SetNodes(listMap);
            var op = new List<Change>();
            // Movable mains are unmapped first, in the same action, so undo brings back their old
            // cells.
            foreach (var node in _listNode.Where(n => n.IsMain && n.IsMaped && !n.Locked).ToList())
            {
                Apply(op, node, null, 0);
            }
            uint pos = 0;
            // Then they are placed in real-ID order.
            foreach (var node in _listNode.Where(n => n.IsMain && !n.Locked).OrderBy(n => n.RealChlID))
            {
                PanelChl pan;
                do
                {
                    // Walks positions row by row. Example: with 4 channels per unit, pos 5 gives
                    // unit 2, channel 2.
                    pan = GetPanel(pos / nChlEachUnit + 1, pos % nChlEachUnit + 1);
                    pos++;
                }
                while (pan.MainPanel.IsMaped);
                Apply(op, node, pan, 0);
            }
            // Removes empty cells in columns beyond nChlEachUnit; empty cells within the first
            // nChlEachUnit columns are kept.
            _listPanel.RemoveAll(p => p.ChlID > nChlEachUnit && p.IsEmpty);
            EndOp(op);
        }

        public void OnMenuAuxAvg(List<MapNodeChl> listMap)
        {
            MapAuxAvg(listMap, false);
        }

        public void OnMenuAuxAvgPlus(List<MapNodeChl> listMap)
        {
            MapAuxAvg(listMap, true);
        }

        public void OnMenuAuxAvg9s(List<MapNodeChl> listMap)
        {
            MapAuxAvg(listMap, true);
        }

        public void OnMenuAuxPriority(List<MapNodeChl> listMap)
        {
            MapAuxFill(listMap, false, 0);
        }

        public void OnMenuAuxPriority9s(List<MapNodeChl> listMap)
        {
            MapAuxFill(listMap, true, 0);
        }

        /// <summary>
        /// nAuxCount caps the aux channels per main; 0 means only the cell's own aux count limits
        /// it.
        /// </summary>
        public void OnMenuAuxCustom(uint nAuxCount, List<MapNodeChl> listMap)
        {
            MapAuxFill(listMap, false, nAuxCount);
        }

        /// <summary>
        /// 恢复打开时的映射
        /// </summary>
        public void OnMenuAuxDefault(List<MapNodeChl> listMap)
        {
            SetNodes(listMap);
            var op = new List<Change>();
            // Clears every movable mapping, then reapplies the opening baseline, all in one
            // undoable action; locked nodes are left untouched.
            foreach (var node in _listNode.Where(n => !n.Locked && n.IsMaped).ToList())
            {
                Apply(op, node, null, 0);
            }
            foreach (var exit in _listExitMap.Where(c => !c.Node.Locked))
            {
                Apply(op, exit.Node, GetPanel(exit.OldMap.MapUnitID, exit.OldMap.MapChlID), exit.OldMap.MapAuxChlID);
            }
            EndOp(op);
        }

        public void OnMenuClear()
        {
            var op = new List<Change>();
            // Locked nodes keep their mapping, so their cells stay filled.
            foreach (var node in _listNode.Where(n => !n.Locked && n.IsMaped).ToList())
            {
                Apply(op, node, null, 0);
            }
            EndOp(op);
        }

        public void OnMenuUndo()
        {
            if (_undo.Count == 0)
            {
                return;
            }
            List<Change> op = _undo.Pop();
            // Restoring in reverse makes a node that changed twice in one action end at its
            // earliest position. Example: OnMenuMain unmaps R1 from 1-3, then maps it to 1-1; undo
            // first unmaps it (old null) and then puts it back on 1-3.
            for (int i = op.Count - 1; i >= 0; i--)
            {
                Restore(op[i].Node, op[i].OldMap);
            }
            // An undo also counts as a change to the mapping.
            IsChanged = true;
            Relayout();
        }

        public bool IsEnableMenuUndo()
        {
            return _undo.Count > 0;
        }

        public bool IsEnableMenuAuxPriority()
        {
            // The same condition MapAuxFill needs in order to map anything.
            return MapedMain().Count > 0 && _listNode.Any(n => !n.IsMain && !n.IsMaped && !n.Locked);
        }

        /// <summary>
        /// 辅助通道 node 起同类型的通道各映射到一个主通道, 直到所有主通道都有
        /// </summary>
        public void MapToAllChl(MapNodeChl node)
        {
            MapToMainChls(node, int.MaxValue);
        }

        /// <summary>
        /// 同 MapToAllChl, 主通道个数由用户输入
        /// </summary>
        public void MapToCustomChl(MapNodeChl node)
        {
            // The dialog limits input to 1..nMax, and the value is checked again after the dialog
            // closes.
            int nMax = MapedMain().Count;
            WinTextEdit win = new WinTextEdit(Common.Resource.Resource.custom, Common.Resource.Resource.ChlInfo);
            win.SetLimit(WpfControl.Controls.LimitTextBox.InputType.Int, false, nMax, 1, nMax, "");
            if (win.ShowDialog() != true)
            {
                return;
            }
            int count;
            if (!int.TryParse(win.Value, out count) || count <= 0 || count > nMax)
            {
                MessageBoxEx.ShowError(string.Format(Common.Resource.ResourceN.InputInvalidRange, win.Value, 1, nMax), Common.Resource.Resource.error, (Window)null);
                return;
            }
            MapToMainChls(node, count);
        }
        #endregion

        #region 鼠标
        public PanelChl CurrPanelChl(Point point)
        {
            // Stores the point so OnMouseDoubleClick can act on the last position reported here.
            _lastPoint = point;
            return _listPanel.FirstOrDefault(p => p.Rect.Contains(point));
        }

        public bool IsAuxMapCountRectHover(PanelChl pan, Point point)
        {
            return pan != null && pan.AuxCountRect.Contains(point);
        }

        public bool IsAuxMapCountRectHover(Point point)
        {
            return IsAuxMapCountRectHover(CurrPanelChl(point), point);
        }

        /// <summary>
        /// 最后指向的格子: 辅助通道数上为展开/收起; 已映射的主通道或辅助通道上为取消它的映射
        /// </summary>
        public void OnMouseDoubleClick(List<MapNodeChl> allMaps, WinResetChlMapViewModel vm)
        {
            SetNodes(allMaps);
            PanelChl pan = CurrPanelChl(_lastPoint);
            if (pan == null)
            {
                return;
            }
            // The count box is tested first because it overlaps the top-right corner of the main
            // part.
            if (IsAuxMapCountRectHover(pan, _lastPoint))
            {
                pan.Expanded = !pan.Expanded;
                Relayout();
                return;
            }
            MapNodeChl node = null;
            if (pan.MainRect.Contains(_lastPoint))
            {
                node = pan.MainPanel.Node;
            }
            else if (pan.Expanded)
            {
                // Each mapped aux node is hit-tested at the rectangle of its own aux ID.
                node = pan.AuxNodes.FirstOrDefault(n => pan.AuxRect(n.MapChannel.MapAuxChlID, _auxCountEachRow, AuxWidth, AuxHeight).Contains(_lastPoint));
            }
            // Empty cells and locked nodes ignore the double click.
            if (node == null || node.Locked)
            {
                return;
            }
            var op = new List<Change>();
            Apply(op, node, null, 0);
            EndOp(op);
            // Marks the view model as edited in addition to IsChanged.
            vm.Edited = true;
        }

        /// <summary>
        /// 拖来的通道能否放在 point 处: 主通道放在未映射的主通道格子上, 辅助通道放在已映射主通道的空辅助通道上
        /// </summary>
        private bool CanDrop(MapNodeChl node, Point point, out PanelChl pan, out uint auxID)
        {
            auxID = 0;
            pan = CurrPanelChl(point);
            // A greyed-out cell refuses every drop, whether the node is main or aux.
            if (pan == null || node.Locked || !pan.MainPanel.AllowMap)
            {
                return false;
            }
            if (node.IsMain)
            {
                // A main node goes only to an empty main cell, and only while the node itself is
                // unmapped; a mapped main must be unmapped first by double click.
                return !node.IsMaped && !pan.MainPanel.IsMaped;
            }
            if (!pan.MainPanel.IsMaped)
            {
                return false;
            }
            if (pan.Expanded)
            {
                for (uint id = 1; id <= pan.AuxCount; id++)
                {
                    if (pan.AuxRect(id, _auxCountEachRow, AuxWidth, AuxHeight).Contains(point))
                    {
                        // An occupied aux cell refuses the drop instead of falling through to the
                        // next free slot.
                        auxID = pan.AuxNodes.Any(n => n.MapChannel.MapAuxChlID == id) ? 0 : id;
                        return auxID != 0;
                    }
                }
            }
            // When the cell is collapsed or the pointer is not over an aux cell, the lowest free
            // slot is used. Example: slots 1, 2 and 4 taken out of 4 gives 3; all taken gives 0
            // and a refusal.
            auxID = pan.NextAuxID();
            return auxID != 0;
        }

        public void OnMouseUp(SelectMapInfo info, Point point)
        {
            if (!info.IsDragging || info.CurrentChlNode == null)
            {
                return;
            }
            MapNodeChl node = info.CurrentChlNode.NodeMap;
            PanelChl pan;
            uint auxID;
            if (CanDrop(node, point, out pan, out auxID))
            {
                var op = new List<Change>();
                Apply(op, node, pan, auxID);
                EndOp(op);
            }
        }

        public void OnMouseMove(SelectMapInfo info, Point point, Window wnd)
        {
            PanelChl pan;
            uint auxID;
            if (info.IsDragging && info.CurrentChlNode != null)
            {
                // CanDrop sets pan even when it refuses the drop, so the hover border follows the
                // pointer during a drag.
                wnd.Cursor = CanDrop(info.CurrentChlNode.NodeMap, point, out pan, out auxID) ? info.SelectCursor : info.NoCursor;
            }
            else
            {
                pan = CurrPanelChl(point);
            }
            // Repaints only when the hovered cell changes.
            if (pan != _hover)
            {
                _hover = pan;
                InvalidateVisual();
            }
        }

        public void RefreshAllChlMap()
        {
            // Repaints without a relayout, so cell positions stay as they were.
            InvalidateVisual();
        }
        #endregion

        #region 绘制
        /// <summary>
        /// 按单元一行排列格子; 列宽取该列展开后的最大宽度
        /// </summary>
        private void Relayout()
        {
            var colWidth = new Dictionary<uint, double>();
            foreach (var pan in _listPanel)
            {
                // An expanded cell is as wide as one full row of its aux cells. Example: 10 aux, 8
                // per row gives 8*48=384, wider than 96; 1 aux gives 96.
                double width = pan.Expanded ? Math.Max(CellWidth, Math.Min(pan.AuxCount, _auxCountEachRow) * AuxWidth) : CellWidth;
                colWidth[pan.ChlID] = Math.Max(colWidth.ContainsKey(pan.ChlID) ? colWidth[pan.ChlID] : 0, width);
            }
            double y = Gap;
            foreach (var unit in _listPanel.GroupBy(p => p.UnitID).OrderBy(g => g.Key))
            {
                double rowHeight = 0;
                foreach (var pan in unit)
                {
                    // x is Gap plus each lower-numbered column's width and Gap. Example: columns 1
                    // and 2 at 96 put column 3 at 4+100+100=204.
                    double x = Gap + colWidth.Where(kv => kv.Key < pan.ChlID).Sum(kv => kv.Value + Gap);
                    // Example: 10 aux with 8 per row adds Ceiling(1.25)=2 rows, so the height is
                    // 44+40=84.
                    double height = CellHeight + (pan.Expanded ? Math.Ceiling((double)pan.AuxCount / _auxCountEachRow) * AuxHeight : 0);
                    pan.MainRect = new Rect(x, y, colWidth[pan.ChlID], CellHeight);
                    pan.AuxCountRect = new Rect(x + colWidth[pan.ChlID] - CountWidth, y, CountWidth, CountHeight);
                    pan.Rect = new Rect(x, y, colWidth[pan.ChlID], height);
                    rowHeight = Math.Max(rowHeight, height);
                }
                y += rowHeight + Gap;
            }
            // The measure is invalidated so that a surrounding scroll area picks up the new size.
            InvalidateMeasure();
            InvalidateVisual();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if (_listPanel.Count == 0)
            {
                return new Size(0, 0);
            }
            // The size is the farthest right and bottom cell edges plus one Gap of margin.
            return new Size(_listPanel.Max(p => p.Rect.Right) + Gap, _listPanel.Max(p => p.Rect.Bottom) + Gap);
        }

        private void DrawText(DrawingContext dc, string text, Point origin, double size)
        {
            // PixelsPerDip from the control's DPI keeps the text sharp on scaled displays.
            dc.DrawText(new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), size, Brushes.Black,
                VisualTreeHelper.GetDpi(this).PixelsPerDip), origin);
        }

        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRectangle(Brushes.White, null, new Rect(0, 0, ActualWidth, ActualHeight));
            Pen pen = new Pen(Brushes.Gray, 1);
            foreach (var pan in _listPanel)
            {
                // Grey means the cell cannot be changed, green means a main node is mapped, and
                // the off-white fill means the cell is free.
                Brush fill = !pan.MainPanel.AllowMap ? Brushes.LightGray : pan.MainPanel.IsMaped ? Brushes.LightGreen : Brushes.WhiteSmoke;
                dc.DrawRectangle(fill, pan == _hover ? new Pen(Brushes.Blue, 2) : pen, pan.MainRect);
                DrawText(dc, string.Format("{0}-{1}", pan.UnitID, pan.ChlID), new Point(pan.MainRect.Left + 3, pan.MainRect.Top + 2), 12);
                if (pan.MainPanel.IsMaped)
                {
                    DrawText(dc, "R" + pan.MainPanel.Node.RealChlID, new Point(pan.MainRect.Left + 3, pan.MainRect.Top + 22), 12);
                }
                dc.DrawRectangle(Brushes.LightYellow, pen, pan.AuxCountRect);
                // The count box shows how many aux nodes are mapped, not the cell's AuxCount.
                DrawText(dc, pan.AuxNodes.Count.ToString(), new Point(pan.AuxCountRect.Left + 3, pan.AuxCountRect.Top), 10);
                if (pan.Expanded)
                {
                    // Every slot 1..AuxCount is drawn; a mapped slot shows its aux ID and real
                    // channel.
                    for (uint id = 1; id <= pan.AuxCount; id++)
                    {
                        Rect rect = pan.AuxRect(id, _auxCountEachRow, AuxWidth, AuxHeight);
                        MapNodeChl node = pan.AuxNodes.FirstOrDefault(n => n.MapChannel.MapAuxChlID == id);
                        dc.DrawRectangle(node == null ? Brushes.White : Brushes.LightSkyBlue, pen, rect);
                        DrawText(dc, node == null ? id.ToString() : string.Format("{0}:R{1}", id, node.RealChlID), new Point(rect.Left + 2, rect.Top + 2), 10);
                    }
                }
            }
        }
        #endregion
    }
}
