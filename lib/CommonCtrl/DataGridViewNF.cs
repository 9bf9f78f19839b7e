/*
 * Extends DataGridView with double buffering, an alternating row colour that is on by default, a
 * grey background while disabled, and header wrapping. It also adds a switch that mutes
 * CellValueChanged and a fix-up that lets one cell of a read-only row be edited. Each feature
 * lives in an override or property setter, so the form needs no extra calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 双缓冲的 DataGridView（不闪烁），可隔行变色、禁用时变灰、表头换行
    /// </summary>
    public class DataGridViewNF : DataGridView
    {
        private bool _bIntervalColor = true;
        private bool _bNeedDisableGray = true;
        /// <summary>
        /// Background colour saved when the grid is disabled and put back when it is enabled again.
        /// </summary>
        private Color _enabledBackColor = SystemColors.Window;

        public DataGridViewNF()
        {
            DoubleBuffered = true;
            // Goes through the setter so the alternating colour is actually written to
            // AlternatingRowsDefaultCellStyle.
            bIntervalColor = true;
        }

        /// <summary>
        /// 隔行变色
        /// </summary>
        public bool bIntervalColor
        {
            get { return _bIntervalColor; }
            set
            {
                _bIntervalColor = value;
                // Color.Empty clears the alternating colour, so alternate rows use the default
                // cell style.
                AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(240, 244, 250) : Color.Empty;
            }
        }

        /// <summary>
        /// 禁用时单元格背景变灰
        /// </summary>
        public bool bNeedDisableGray
        {
            get { return _bNeedDisableGray; }
            set { _bNeedDisableGray = value; }
        }

        /// <summary>
        /// 表头文字换行
        /// </summary>
        public DataGridViewTriState bWhetherWrap
        {
            get { return ColumnHeadersDefaultCellStyle.WrapMode; }
            set { ColumnHeadersDefaultCellStyle.WrapMode = value; }
        }

        /// <summary>
        /// 表头是否重绘
        /// </summary>
        public bool ReDrawHead { get; set; }

        /// <summary>
        /// 为 false 时不引发 CellValueChanged
        /// </summary>
        public bool EnableCellValueChanged { get; set; } = true;

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // When false, base is not called, so no CellValueChanged handler runs at all.
            if (EnableCellValueChanged)
            {
                base.OnCellValueChanged(e);
            }
        }

        /// <summary>
        /// 当前单元格变化的处理程序把单元格设为可编辑而其行只读时, 如 .NET 一样解除行的只读、该行其他单元格只读
        /// (Mono 的 WinForms 只设单元格, 行只读时仍不能编辑)
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // Base runs first so that CurrentCellChanged handlers can clear the cell's ReadOnly
            // before this check.
            base.OnCurrentCellChanged(e);
            DataGridViewCell cell = CurrentCell;
            if (cell != null && cell.OwningRow.ReadOnly && !cell.ReadOnly)
            {
                foreach (DataGridViewCell other in cell.OwningRow.Cells)
                {
                    // Other cells are marked read-only before the row flag is cleared, so
                    // afterwards only the current cell in that row is editable.
                    other.ReadOnly = other != cell;
                }
                cell.OwningRow.ReadOnly = false;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (_bNeedDisableGray)
            {
                if (!Enabled)
                {
                    // Saved on every disable, so a colour set while enabled is restored rather
                    // than the initial Window colour.
                    _enabledBackColor = DefaultCellStyle.BackColor;
                    DefaultCellStyle.BackColor = SystemColors.Control;
                }
                else
                {
                    DefaultCellStyle.BackColor = _enabledBackColor;
                }
            }
            // Base is raised after the colour change, so EnabledChanged handlers see the new
            // background.
            base.OnEnabledChanged(e);
        }
    }
}
