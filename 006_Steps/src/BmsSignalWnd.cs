/*
 * Base dialog for grids whose first column picks a BMS signal and whose other columns hold plain
 * text. The constructor builds the columns in order, so a row from GridRows has the signal at c[0]
 * and the named columns after it. Subclasses call FillSignals before they add rows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 编辑一组 BMS 信号的表格对话框：信号从 DBC 与 SMBUS 中选
    /// </summary>
    public class BmsSignalWnd : ParamDialog
    {
        public List<DBC> ListDbc { get; set; } = new List<DBC>();
        public SMBUS Smbus { get; set; } = new SMBUS();
        public Grouping CusVarGroup { get; set; } = new Grouping();

        protected BmsSignalWnd(string title, params string[] columns)
        {
            Text = title;
            DataGridView grid = AddGrid();
            DataGridViewComboBoxColumn colSignal = new DataGridViewComboBoxColumn { Name = "colSignal", HeaderText = Common.Resource.Resource.SignalName };
            grid.Columns.Add(colSignal);
            foreach (string col in columns)
            {
                grid.Columns.Add(col, col);
            }
        }

        /// <summary>
        /// 信号列可选的名称：DBC 信号与 SMBUS 寄存器
        /// </summary>
        protected void FillSignals(IEnumerable<string> extra)
        {
            DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)_grid.Columns[0];
            // Clearing the list first means FillSignals can be called again without names piling
            // up.
            col.Items.Clear();
            List<string> names = Grouping.GetDbcGotoStr(ListDbc);
            names.AddRange(Grouping.GetAllSignalIfStr(ListDbc, new List<DBC.ReadWrite> { DBC.ReadWrite.Read }));
            names.AddRange(Grouping.GetSmbusIfStr(Smbus, CusVarGroup));
            names.AddRange(extra);
            // Names keep the order in which they first appear: DBC goto strings, readable DBC
            // signals, SMBUS registers, then extra. A name that appears twice is added only once.
            foreach (string name in names)
            {
                if (!col.Items.Contains(name))
                {
                    col.Items.Add(name);
                }
            }
        }
    }
}
