/*
 * This window lists the result of a step check, first the errors and then the warnings in orange,
 * and stays modeless beside its owner. ShowErr refills the same instance on every call and shows
 * it only if it is hidden. It also records whether the check was made for a start or a save, and
 * decides whether Ignore is offered. Double-clicking a row raises CellDoubleClick with the row's
 * step ID text so the owner can move to that step. Ignore closes the window and then raises
 * OnIgnore with the window itself, so the handler can read IsStartTest and go on with the start or
 * the save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 工步检查结果窗口：列出错误与提示，双击一行转到该工步；只有提示时可忽略并继续保存/启动
    /// </summary>
    public class StepErrWnd : Form
    {
        public class StepErrEventArgs : EventArgs
        {
            public string StepID { get; set; }
        }

        public class IgnoreEventArgs : EventArgs
        {
            public StepErrWnd Wnd { get; set; }
        }

        public delegate void StepErrEvent(StepErrEventArgs e);
        public delegate void IgnoreEvent(IgnoreEventArgs e);

        /// <summary>
        /// Raised with the text of column 0 of the clicked row; header clicks are not passed on.
        /// </summary>
        public new event StepErrEvent CellDoubleClick;
        /// <summary>
        /// Raised only by the Ignore button. Closing with the Close button raises nothing.
        /// </summary>
        public event IgnoreEvent OnIgnore;

        private readonly DataGridView dataGridViewErr = new DataGridView();
        private readonly Button btnIgnore = new Button();
        private readonly Button btnClose = new Button();

        /// <summary>
        /// 检查是为了启动(否则为保存)
        /// </summary>
        public bool IsStartTest { get; private set; }

        public StepErrWnd()
        {
            Text = Common.Resource.Resource.error;
            Size = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            dataGridViewErr.Dock = DockStyle.Fill;
            dataGridViewErr.ReadOnly = true;
            dataGridViewErr.AllowUserToAddRows = false;
            dataGridViewErr.RowHeadersVisible = false;
            dataGridViewErr.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewErr.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewErr.Columns.Add("colStepID", Common.Resource.Resource.stepID);
            dataGridViewErr.Columns.Add("colErr", Common.Resource.Resource.error);
            dataGridViewErr.Columns[0].FillWeight = 20;
            dataGridViewErr.CellDoubleClick += dataGridViewErr_CellDoubleClick;

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Height = 34;
            btnClose.Text = Common.Resource.Resource.close;
            btnIgnore.Text = Common.Resource.Resource.ignore;
            btnClose.Click += (s, e) => Close();
            btnIgnore.Click += btnIgnore_Click;
            panel.Controls.Add(btnClose);
            panel.Controls.Add(btnIgnore);
            Controls.Add(dataGridViewErr);
            Controls.Add(panel);
        }

        /// <summary>
        /// 显示检查结果。有错误时不能忽略；只有提示，或保存时设定为不检查，可以忽略
        /// </summary>
        public void ShowErr(List<StepErr> listErr, List<StepErr> listWarning, IWin32Window owner, bool bStart, bool bNotCheckWhenSave)
        {
            // Stored so that the OnIgnore handler can tell whether to go on with a start or with a
            // save.
            IsStartTest = bStart;
            // Rows from an earlier check are dropped, so each call shows only the current result.
            dataGridViewErr.Rows.Clear();
            // listErr must not be null. A null listWarning is treated as empty.
            foreach (StepErr err in listErr)
            {
                dataGridViewErr.Rows.Add(err.StepID, err.Error);
            }
            foreach (StepErr warn in listWarning ?? new List<StepErr>())
            {
                int n = dataGridViewErr.Rows.Add(warn.StepID, warn.Error);
                dataGridViewErr.Rows[n].DefaultCellStyle.ForeColor = Color.DarkOrange;
            }
            // Only entries with IsErr set block Ignore, so listErr entries without it do not block
            // it. Example: with bStart false and bNotCheckWhenSave true, Ignore is shown even with
            // errors; with bStart true and one error, it is hidden.
            bool bHasErr = listErr.Exists(e => e.IsErr);
            btnIgnore.Visible = !bHasErr || (!bStart && bNotCheckWhenSave);
            // The window is shown only once and reused afterwards. Show(owner) is modeless, so the
            // caller continues at once.
            if (!Visible)
            {
                Show(owner);
            }
            Activate();
        }

        private void dataGridViewErr_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header has row index -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            object id = dataGridViewErr.Rows[e.RowIndex].Cells[0].Value;
            // An empty step ID cell is sent as an empty string, not null.
            CellDoubleClick?.Invoke(new StepErrEventArgs { StepID = id == null ? string.Empty : id.ToString() });
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            // The window is closed before the event is raised. The handler still gets this
            // instance and can read IsStartTest.
            Close();
            OnIgnore?.Invoke(new IgnoreEventArgs { Wnd = this });
        }
    }
}
