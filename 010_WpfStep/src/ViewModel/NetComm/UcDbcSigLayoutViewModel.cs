/*
 * Lays out a CAN or CAN FD message as a grid with one row per byte and eight bit cells per row,
 * and marks which signal owns each bit. InitLayout must run first, because it builds the rows and
 * cells that UpdateLayout later clears and fills from the signal list. A signal's 1-based position
 * in that list is stored in each of its cells so the view can colour by it. UpdateSelectedLayout
 * only forwards the chosen signal to whoever set UpdateSelectedLayoutEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using PropertyChanged;
using WpfCommon.Models.NetComm;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 报文的信号布局: 行是字节, 列是字节内的位(第 n 位在 n/8 行 n%8 列), 每个信号占用的位按信号序号着色
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class UcDbcSigLayoutViewModel
    {
        public const int BitsPerRow = 8;

        public ObservableCollection<DbcSigLayoutModel> ListLayout { get; set; } = new ObservableCollection<DbcSigLayoutModel>();

        public bool EnableEdit { get; set; }

        /// <summary>
        /// 选中的位添加为一个信号(Intel 或 Motorola)
        /// </summary>
        public Action<List<int>, Common.DBC.Order> AddSignalEvent { get; set; }

        /// <summary>
        /// 选中的信号变了, 布局上选中它的位
        /// </summary>
        public Action<DBCSignalModel> UpdateSelectedLayoutEvent { get; set; }

        /// <summary>
        /// Splits a flat bit number into its byte row and bit column, for example bit 13 gives row
        /// 1, column 5.
        /// </summary>
        public static (int row, int col) GetRowColBySigIndex(int sigIndex)
        {
            return (sigIndex / BitsPerRow, sigIndex % BitsPerRow);
        }

        /// <summary>
        /// Inverse of GetRowColBySigIndex, for example row 1, column 5 gives bit 13.
        /// </summary>
        public static int GetSigIndexByRowCol(int row, int col)
        {
            return row * BitsPerRow + col;
        }

        /// <summary>
        /// 空布局: CAN 报文 8 字节, CAN FD 报文 64 字节
        /// </summary>
        public void InitLayout(bool isCanFD)
        {
            // Clearing first means a second call replaces the grid instead of appending to it.
            ListLayout.Clear();
            int rows = isCanFD ? 64 : 8;
            for (int i = 0; i < rows; i++)
            {
                DbcSigLayoutModel row = new DbcSigLayoutModel { ByteIndex = i };
                for (int j = 0; j < BitsPerRow; j++)
                {
                    // Every row gets exactly BitsPerRow cells, which keeps the column index from
                    // GetRowColBySigIndex in range when UpdateLayout indexes ListItem.
                    row.ListItem.Add(new DbcSigLayoutModel.ValueModel());
                }
                ListLayout.Add(row);
            }
        }

        /// <summary>
        /// 按报文的信号重画布局; 超出布局的位不显示
        /// </summary>
        public void UpdateLayout(List<DBCSignalModel> listSignal)
        {
            foreach (DbcSigLayoutModel row in ListLayout)
            {
                foreach (DbcSigLayoutModel.ValueModel item in row.ListItem)
                {
                    // Every cell is reset so that bits of removed or moved signals do not keep
                    // their old marks.
                    item.HaveValue = false;
                    item.LayoutIndex = 0;
                    item.Text = string.Empty;
                }
            }
            // Signals are applied in list order, so where two signals share a bit the later one's
            // LayoutIndex wins.
            for (int i = 0; i < listSignal.Count; i++)
            {
                DBCSignal signal = listSignal[i].Signal;
                if (signal == null)
                {
                    continue;
                }
                List<uint> listBit = signal.GetBitIndex();
                // The name is drawn on the first bit GetBitIndex returns; an empty bit list leaves
                // this 0 but the loop below then does nothing.
                uint startBit = listBit.FirstOrDefault();
                foreach (uint bit in listBit)
                {
                    var rowCol = GetRowColBySigIndex((int)bit);
                    // Bits past the last byte row are skipped, for example bit 70 gives row 8,
                    // which an 8-row CAN layout does not have.
                    if (rowCol.row >= ListLayout.Count)
                    {
                        continue;
                    }
                    DbcSigLayoutModel.ValueModel item = ListLayout[rowCol.row].ListItem[rowCol.col];
                    item.HaveValue = true;
                    // The index is 1-based so that 0, set during the reset, means a cell with no
                    // signal.
                    item.LayoutIndex = i + 1;
                    if (bit == startBit)
                    {
                        item.Text = signal.strName;
                    }
                }
            }
        }

        public void UpdateSelectedLayout(DBCSignalModel signal)
        {
            UpdateSelectedLayoutEvent?.Invoke(signal);
        }
    }
}
