using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 编辑一组数据(每行一个值)
    /// </summary>
    public class AddDataWnd : Form
    {
        /// <summary>
        /// 控制工步的写功能: 数据个数由功能决定, 不能增删行
        /// </summary>
        public bool IsCtrlStep { get; set; }
        public bool EnableEdit { get; set; } = true;
        public List<string> ListData { get; set; } = new List<string>();

        private DataGridView dataGridViewData = new DataGridView();
        private DataGridViewTextBoxColumn colIndex = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn colData = new DataGridViewTextBoxColumn();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public AddDataWnd()
        {
            colIndex.HeaderText = Common.Resource.Resource.index;
            colIndex.ReadOnly = true;
            colData.HeaderText = Common.Resource.Resource.data;
            colData.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewData.Columns.AddRange(new DataGridViewColumn[] { colIndex, colData });
            dataGridViewData.RowHeadersVisible = false;
            dataGridViewData.Dock = DockStyle.Fill;

            Panel panelBottom = new Panel();
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 40;
            btnOK.Text = Common.Resource.Resource.ok;
            btnOK.SetBounds(110, 8, 75, 23);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = Common.Resource.Resource.cancel;
            btnCancel.SetBounds(200, 8, 75, 23);
            btnCancel.Click += delegate { this.Close(); };
            panelBottom.Controls.Add(btnOK);
            panelBottom.Controls.Add(btnCancel);

            this.Controls.Add(dataGridViewData);
            this.Controls.Add(panelBottom);
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Common.Resource.Resource.data;
            this.Icon = ProgramImage.Icon;
            this.Load += AddDataWnd_Load;
        }

        private void AddDataWnd_Load(object sender, EventArgs e)
        {
            dataGridViewData.AllowUserToAddRows = !IsCtrlStep && EnableEdit;
            dataGridViewData.AllowUserToDeleteRows = !IsCtrlStep && EnableEdit;
            dataGridViewData.ReadOnly = !EnableEdit;
            foreach (string str in ListData)
            {
                dataGridViewData.Rows.Add(dataGridViewData.NewRowIndex + 1, str);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dataGridViewData.EndEdit();
            List<string> list = new List<string>();
            foreach (DataGridViewRow row in dataGridViewData.Rows)
            {
                if (!row.IsNewRow)
                {
                    list.Add(row.Cells[colData.Index].Value == null ? string.Empty : row.Cells[colData.Index].Value.ToString().Trim());
                }
            }
            ListData = list;
            if (EnableEdit)
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }
    }
}
