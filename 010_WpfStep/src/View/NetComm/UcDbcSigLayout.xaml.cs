/*
 * Code-behind for a bit-layout grid where each cell stands for one bit, and a row/column pair maps
 * to a bit index through UcDbcSigLayoutViewModel.GetSigIndexByRowCol and back through
 * GetRowColBySigIndex. A left press on a cell records an anchor in three fields. Mouse moves then
 * select a run of cells from anchor to pointer, and mouse-up clears the anchor.
 * OnUpdateSelectedCell highlights a signal's bits. Before the context menu opens, the selected
 * bits are checked with MsgSigEdit to enable the Intel and Motorola entries, whose click handlers
 * re-check before raising AddSignalEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using WpfCommon.Models.NetComm;
using WpfControl.Utils;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// UcDbcSigLayout.xaml 的交互逻辑
    /// </summary>
    public partial class UcDbcSigLayout : UserControl
    {
        // 是否按下鼠标左键
        private bool _isDatagridMouseDown = false;

        // 点击DataGrid起始位置
        private int _datagridMouseDownRowIndex = 0;
        /// <summary>
        /// Together with the row index above, this holds the position in Items and the column
        /// DisplayIndex of the cell where the drag started. Both mean something only while
        /// _isDatagridMouseDown is true, since 0,0 is also a real cell.
        /// </summary>
        private int _datagridMouseDownColIndex = 0;

        public UcDbcSigLayout()
        {
            InitializeComponent();
        }

        //为实现点击行第0列，也可选中该行
        private void datagridLayout_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Both the cell and the row are looked up from the pressed element; a press inside a
            // row but outside any cell gives a row with no cell.
            DependencyObject dependencyObject = e.OriginalSource as DependencyObject;
            var cell = dependencyObject.FindVisualParent<DataGridCell>();
            var row = dependencyObject.FindVisualParent<DataGridRow>();
            List<DataGridCell> cells = null;
            if (row != null)
            {
                cells = row.FindVisualChildren<DataGridCell>().ToList();
            }

            // Such a press replaces the current selection with every cell container found under
            // that row, selecting the whole row.
            if (cell == null && row != null)
            {
                datagridLayout.SelectedCells.Clear();
                if (cells != null)
                {
                    foreach (var item in cells)
                    {
                        datagridLayout.SelectedCells.Add(new DataGridCellInfo(item));
                    }
                }
            }

            // Only a press on a cell starts a drag selection. The anchor row is the item's
            // position in Items, and the anchor column is the cell's display position.
            if (cell != null && row != null)
            {
                _isDatagridMouseDown = true;
                _datagridMouseDownRowIndex = datagridLayout.Items.IndexOf(row.Item);
                _datagridMouseDownColIndex = cell.Column.DisplayIndex;
            }
        }

        private void datagridLayout_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Cleared on every mouse-up over the grid; the flag is what stops PreviewMouseMove
            // from extending the selection.
            this._isDatagridMouseDown = false;
            this._datagridMouseDownRowIndex = 0;
            this._datagridMouseDownColIndex = 0;
        }

        // 虚拟区域滑动
        private void datagridLayout_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (this._isDatagridMouseDown)
                {
                    DependencyObject dependencyObject = e.OriginalSource as DependencyObject;

                    DataGridRow row = dependencyObject.FindVisualParent<DataGridRow>();
                    DataGridCell cell = dependencyObject.FindVisualParent<DataGridCell>();

                    Console.WriteLine($"{row}  {cell}");

                    if (row != null)
                    {
                        // Covers the case where the element under the pointer is the cell itself
                        // rather than something inside it.
                        if (cell == null && dependencyObject is DataGridCell)
                        {
                            cell = dependencyObject as DataGridCell;
                        }

                        // Only rows are compared with the anchor. While the pointer stays in the
                        // anchor row, neither branch runs, the selection is left as is and the
                        // event is not marked handled.
                        int iRowIndex = datagridLayout.Items.IndexOf(row.Item);

                        //开始位置之上的方向
                        if (iRowIndex < _datagridMouseDownRowIndex)
                        {
                            // Dragging upward selects cells in this order: the anchor row from
                            // column 0 to the anchor column, every row between in full, and the
                            // pointer row from the pointer's column to the end. Example with 8 bit
                            // columns, anchor at row 3 column 2 and pointer at row 1 column 5: row
                            // 3 gets cells 0–2, row 2 all 8, row 1 cells 5–7.
                            datagridLayout.SelectedCells.Clear();
                            for (int i = _datagridMouseDownRowIndex; i >= iRowIndex; i--)
                            {
                                // Each row is fetched by index through ItemContainerGenerator.
                                // Here j, the position in the row's visual cell list, is compared
                                // with DisplayIndex, so visual order is taken as display order.
                                List<DataGridCell> cells = ((DataGridRow)datagridLayout.ItemContainerGenerator.ContainerFromIndex(i)).FindVisualChildren<DataGridCell>().ToList();

                                for (int j = 0; j < cells.Count; j++)
                                {
                                    if (i == _datagridMouseDownRowIndex)
                                    {
                                        if (j <= _datagridMouseDownColIndex)
                                        {
                                            datagridLayout.SelectedCells.Add(new DataGridCellInfo(cells[j]));
                                        }
                                    }
                                    else if (i < _datagridMouseDownRowIndex && i > iRowIndex)
                                    {
                                        datagridLayout.SelectedCells.Add(new DataGridCellInfo(cells[j]));
                                    }
                                    else if (i == iRowIndex)
                                    {
                                        // With no cell under the pointer, nothing of the pointer
                                        // row is added, though the rows in between still are.
                                        if (cell != null && j >= cell.Column.DisplayIndex)
                                        {
                                            datagridLayout.SelectedCells.Add(new DataGridCellInfo(cells[j]));
                                        }
                                    }
                                }
                            }
                            // Marking the preview event handled keeps the DataGrid's own
                            // mouse-move selection from replacing the one built here.
                            e.Handled = true;
                        }
                        else if (iRowIndex > _datagridMouseDownRowIndex)
                        {
                            // Dragging downward mirrors the upward case: the anchor row from the
                            // anchor column to the end, rows between in full, and the pointer row
                            // from 0 to the pointer's column. Example: anchor at row 1 column 5
                            // and pointer at row 3 column 2 give row 1 cells 5–7, all of row 2 and
                            // row 3 cells 0–2.
                            datagridLayout.SelectedCells.Clear();
                            for (int i = _datagridMouseDownRowIndex; i <= iRowIndex; i++)
                            {
                                List<DataGridCell> cells = ((DataGridRow)datagridLayout.ItemContainerGenerator.ContainerFromIndex(i)).FindVisualChildren<DataGridCell>().ToList();

                                for (int j = 0; j < cells.Count; j++)
                                {
                                    if (i == _datagridMouseDownRowIndex)
                                    {
                                        if (j >= _datagridMouseDownColIndex)
                                        {
                                            datagridLayout.SelectedCells.Add(new DataGridCellInfo(cells[j]));
                                        }
                                    }
                                    else if (i < iRowIndex && i > _datagridMouseDownRowIndex)
                                    {
                                        datagridLayout.SelectedCells.Add(new DataGridCellInfo(cells[j]));
                                    }
                                    else if (i == iRowIndex)
                                    {
                                        if (cell != null && j <= cell.Column.DisplayIndex)
                                        {
                                            datagridLayout.SelectedCells.Add(new DataGridCellInfo(cells[j]));
                                        }
                                    }
                                }
                            }
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // With the pointer off every row during a drag, the event is swallowed and
                        // the last selection is kept.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void OnUpdateSelectedCell(DBCSignalModel dbcSig)
        {
            try
            {
                // The work runs through Dispatcher.Invoke, so callers on other threads wait until
                // the UI thread has done it. The selection is always cleared first, so a null
                // signal, a null Signal or an empty bit list just clears it; the return below ends
                // only the lambda.
                this.Dispatcher.Invoke(() =>
                {
                    List<uint> listBitIndex = new List<uint>();
                    if (dbcSig != null && dbcSig.Signal != null)
                    {
                        listBitIndex = dbcSig.Signal.GetBitIndex();
                    }
                    this.datagridLayout.SelectedCells.Clear();
                    if (listBitIndex == null || listBitIndex.Count == 0)
                    {
                        return;
                    }

                    // Bit indices are grouped by grid row so each row is looked up once; three
                    // bits in row 0 at columns 1, 2 and 3 become the single entry 0 → [1, 2, 3].
                    Dictionary<int, List<int>> dicSelectCells = new Dictionary<int, List<int>>();
                    foreach (var item in listBitIndex)
                    {
                        var itemRowCol = UcDbcSigLayoutViewModel.GetRowColBySigIndex((int)item);
                        var iRow = itemRowCol.row;
                        var iCol = itemRowCol.col;
                        if (!dicSelectCells.ContainsKey(iRow))
                        {
                            dicSelectCells[iRow] = new List<int>() { iCol };
                        }
                        else
                        {
                            dicSelectCells[iRow].Add(iCol);
                        }
                    }

                    // Only DataGridRow containers present in the visual tree are visited, and
                    // cells are matched by DisplayIndex. Selection is made by setting IsSelected
                    // on each cell, not through SelectedCells.
                    foreach (DataGridRow row in this.datagridLayout.FindVisualChildren<DataGridRow>())
                    {
                        var iRow = row.GetIndex();
                        if (dicSelectCells.ContainsKey(iRow))
                        {
                            foreach (DataGridCell cell in row.FindVisualChildren<DataGridCell>())
                            {
                                if (dicSelectCells[iRow].Contains(cell.Column.DisplayIndex))
                                {
                                    cell.IsSelected = true;
                                }
                            }
                        }

                    }

                });
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

        }

        private void datagridLayout_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                UcDbcSigLayoutViewModel vm = this.DataContext as UcDbcSigLayoutViewModel;
                // The menu opens only when the grid has rows, the view model is present,
                // EnableEdit is true and every selected cell is a free bit. A row item that is not
                // a DbcSigLayoutModel, a bit whose ValueModel has HaveValue set, or an empty
                // selection cancels it.
                if (this.datagridLayout.Items.Count == 0 || vm == null || !vm.EnableEdit)
                {
                    e.Handled = true;
                    return;
                }


                List<int> listSingalIndex = new List<int>();
                foreach (var item in this.datagridLayout.SelectedCells)
                {
                    var iRow = this.datagridLayout.Items.IndexOf(item.Item);
                    var iCol = item.Column.DisplayIndex;
                    var iSigIndex = UcDbcSigLayoutViewModel.GetSigIndexByRowCol(iRow, iCol);
                    listSingalIndex.Add(iSigIndex);

                    DbcSigLayoutModel newSigLayout = item.Item as DbcSigLayoutModel;
                    if (newSigLayout == null)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        // ListItem is indexed by display column; a column at or past its Count is
                        // not checked and counts as free.
                        if (newSigLayout.ListItem.Count > iCol)
                        {
                            DbcSigLayoutModel.ValueModel newSingalItem = newSigLayout.ListItem[iCol];
                            if (newSingalItem.HaveValue)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }

                if (listSingalIndex.Count == 0)
                {
                    e.Handled = true;
                    return;
                }

                int failureBitIndex = 0;
                string strAddIntelFailureToolTip = null;
                // Each entry's tooltip doubles as its state. Null means the selected bits passed
                // that byte-order check and the entry is enabled; otherwise the resource text
                // explains the refusal. The two checks are independent, so either entry, both or
                // neither may be enabled.
                if (!Steps.MsgSigEdit.IsIntelMode(listSingalIndex, out failureBitIndex))
                {
                    strAddIntelFailureToolTip = Common.Resource.Resource.NoIntelAddFailure;
                }
                this.menuAddIntel.IsEnabled = string.IsNullOrWhiteSpace(strAddIntelFailureToolTip);
                this.menuAddIntel.ToolTip = strAddIntelFailureToolTip;

                string strAddMotorolaFailureToolTip = null;
                if (!Steps.MsgSigEdit.IsMotorolaMode(listSingalIndex, out failureBitIndex))
                {
                    strAddMotorolaFailureToolTip = Common.Resource.Resource.NoMotorolaAddFailure;
                }
                this.menuAddMotorola.IsEnabled = string.IsNullOrWhiteSpace(strAddMotorolaFailureToolTip);
                this.menuAddMotorola.ToolTip = strAddMotorolaFailureToolTip;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the bit-index list from the current selection with the same free-bit checks as
        /// the menu-opening handler. It then re-runs the Intel check and raises AddSignalEvent only
        /// if that passes, passing indices in the order SelectedCells yields them. Without a view
        /// model or a subscriber nothing happens.
        /// </summary>
        private void menuAddIntel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<int> listSingalIndex = new List<int>();
                foreach (var item in this.datagridLayout.SelectedCells)
                {
                    int iRow = this.datagridLayout.Items.IndexOf(item.Item);
                    int iCol = item.Column.DisplayIndex;
                    int iSigIndex = UcDbcSigLayoutViewModel.GetSigIndexByRowCol(iRow, iCol);
                    listSingalIndex.Add(iSigIndex);

                    DbcSigLayoutModel newSigLayout = item.Item as DbcSigLayoutModel;
                    if (newSigLayout == null)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        if (newSigLayout.ListItem.Count > iCol)
                        {
                            DbcSigLayoutModel.ValueModel newSingalItem = newSigLayout.ListItem[iCol];
                            if (newSingalItem.HaveValue)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }

                int iOffset = 0;
                if (!Steps.MsgSigEdit.IsIntelMode(listSingalIndex, out iOffset))
                {
                    return;
                }
                UcDbcSigLayoutViewModel vm = this.DataContext as UcDbcSigLayoutViewModel;
                vm?.AddSignalEvent?.Invoke(listSingalIndex, DBC.Order.INTEL);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }


        }

        /// <summary>
        /// Motorola counterpart of menuAddIntel_Click: the same index gathering and free-bit
        /// checks, then IsMotorolaMode must pass before AddSignalEvent is raised with
        /// DBC.Order.MOTOROLA.
        /// </summary>
        private void menuAddMotorola_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<int> listSingalIndex = new List<int>();
                foreach (var item in this.datagridLayout.SelectedCells)
                {
                    int iRow = this.datagridLayout.Items.IndexOf(item.Item);
                    int iCol = item.Column.DisplayIndex;
                    int iSigIndex = UcDbcSigLayoutViewModel.GetSigIndexByRowCol(iRow, iCol);
                    listSingalIndex.Add(iSigIndex);

                    DbcSigLayoutModel newSigLayout = item.Item as DbcSigLayoutModel;
                    if (newSigLayout == null)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        if (newSigLayout.ListItem.Count > iCol)
                        {
                            DbcSigLayoutModel.ValueModel newSingalItem = newSigLayout.ListItem[iCol];
                            if (newSingalItem.HaveValue)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }

                int iOffset = 0;
                if (!Steps.MsgSigEdit.IsMotorolaMode(listSingalIndex, out iOffset))//连续motorola模式
                {
                    return;
                }

                UcDbcSigLayoutViewModel vm = this.DataContext as UcDbcSigLayoutViewModel;
                vm?.AddSignalEvent?.Invoke(listSingalIndex, DBC.Order.MOTOROLA);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
