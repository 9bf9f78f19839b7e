using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 被复用信号的复用器值编辑：每行一个复用器值与说明
    /// </summary>
    public class MultiplexorValueEdit : Form
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public bool EnableEdit { get; set; } = true;

        public bool IsChanged { get; private set; }

        public Dictionary<string, string> DicMultiplexorValue { get; private set; }

        public MultiplexorValueEdit(DBCMessage msg, DBCSignal sig)
        {
            Text = Common.Resource.Resource.MultiplexorValue + " - " + sig.strName;
            DicMultiplexorValue = new Dictionary<string, string>(sig.DicMultiplexorValue ?? new Dictionary<string, string>());
            Width = 360;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            _grid.Dock = DockStyle.Top;
            _grid.Height = 230;
            _grid.Columns.Add("colValue", Common.Resource.Resource.MultiplexorValue);
            _grid.Columns.Add("colComment", Common.Resource.Resource.comment);
            foreach (KeyValuePair<string, string> kv in DicMultiplexorValue)
            {
                _grid.Rows.Add(kv.Key, kv.Value);
            }
            _btnOk.Text = Common.Resource.Resource.ok;
            _btnOk.SetBounds(170, 245, 75, 25);
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Text = Common.Resource.Resource.cancel;
            _btnCancel.SetBounds(255, 245, 75, 25);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_grid);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            Load += (s, e) => { _grid.ReadOnly = !EnableEdit; _grid.AllowUserToAddRows = EnableEdit; };
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                string key = row.Cells[0].Value as string;
                if (!string.IsNullOrWhiteSpace(key))
                {
                    dic[key.Trim()] = (row.Cells[1].Value as string) ?? "";
                }
            }
            IsChanged = dic.Count != DicMultiplexorValue.Count || dic.Any(p => !DicMultiplexorValue.ContainsKey(p.Key) || DicMultiplexorValue[p.Key] != p.Value);
            DicMultiplexorValue = dic;
            DialogResult = DialogResult.OK;
        }
    }
}
