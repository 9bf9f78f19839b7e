using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 控制工步写入转接板的功能与值(每行一个功能, 多个值以逗号分隔)
    /// </summary>
    public class CtrlStepWriteMsgWnd : Form
    {
        public bool EnableEdit { get; set; } = true;
        public AdapterConfigInfo Adapter { get; set; } = new AdapterConfigInfo();
        public AdapterCtrlCustomParam CtrlParam { get; set; } = new AdapterCtrlCustomParam();

        private DataGridView dataGridViewFun = new DataGridView();
        private DataGridViewComboBoxColumn colFunName = new DataGridViewComboBoxColumn();
        private DataGridViewTextBoxColumn colValue = new DataGridViewTextBoxColumn();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public CtrlStepWriteMsgWnd()
        {
            colFunName.HeaderText = Common.Resource.Resource.FunName;
            colFunName.Width = 200;
            colValue.HeaderText = Common.Resource.Resource.value;
            colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewFun.Columns.AddRange(new DataGridViewColumn[] { colFunName, colValue });
            dataGridViewFun.Dock = DockStyle.Fill;
            dataGridViewFun.DataError += delegate { };

            Panel panelBottom = new Panel();
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 40;
            btnOK.Text = Common.Resource.Resource.ok;
            btnOK.SetBounds(310, 8, 75, 23);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = Common.Resource.Resource.cancel;
            btnCancel.SetBounds(400, 8, 75, 23);
            btnCancel.Click += delegate { this.Close(); };
            panelBottom.Controls.Add(btnOK);
            panelBottom.Controls.Add(btnCancel);

            this.Controls.Add(dataGridViewFun);
            this.Controls.Add(panelBottom);
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Common.Resource.Resource.CanDataFrame;
            this.Icon = ProgramImage.Icon;
            this.Load += CtrlStepWriteMsgWnd_Load;
        }

        private void CtrlStepWriteMsgWnd_Load(object sender, EventArgs e)
        {
            colFunName.Items.Add("");
            if (Adapter != null)
            {
                foreach (WriteFunItems function in Adapter.WriteFuns.ListWriteFunItem)
                {
                    colFunName.Items.Add(function.FunName);
                }
            }
            if (CtrlParam != null)
            {
                foreach (AdapterCtrlFunItem item in CtrlParam.ListFunItem)
                {
                    if (item.WriteFun != null && colFunName.Items.Contains(item.WriteFun.FunName))
                    {
                        dataGridViewFun.Rows.Add(item.WriteFun.FunName, item.GetSetValueStr());
                    }
                }
            }
            dataGridViewFun.ReadOnly = !EnableEdit;
            dataGridViewFun.AllowUserToAddRows = EnableEdit;
        }

        /// <summary>
        /// 每行的功能须在转接板中, 值的个数须与功能的数据个数相同
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!EnableEdit)
            {
                this.Close();
                return;
            }
            dataGridViewFun.EndEdit();
            AdapterCtrlCustomParam param = new AdapterCtrlCustomParam();
            foreach (DataGridViewRow row in dataGridViewFun.Rows)
            {
                if (row.IsNewRow || row.Cells[colFunName.Index].Value == null || string.IsNullOrWhiteSpace(row.Cells[colFunName.Index].Value.ToString()))
                {
                    continue;
                }
                string strFunName = row.Cells[colFunName.Index].Value.ToString();
                WriteFunItems fun = Adapter.WriteFuns.ListWriteFunItem.Find(p => p.FunName.Equals(strFunName));
                if (fun == null)
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.RowFunNameNotExist, row.Index + 1));
                    return;
                }
                string strData = row.Cells[colValue.Index].Value == null ? string.Empty : row.Cells[colValue.Index].Value.ToString();
                List<string> listData = strData.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (listData.Count != fun.GetWriteDataCount())
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource2.RowMustEditCountData, row.Index + 1, fun.GetWriteDataCount()));
                    return;
                }
                AdapterCtrlFunItem item = new AdapterCtrlFunItem();
                item.WriteFun = fun;
                item.ListSetValue = listData;
                param.ListFunItem.Add(item);
            }
            CtrlParam = param;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
