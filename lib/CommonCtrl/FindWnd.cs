/*
 * A small find dialog: the user picks a column by its display name and types text. Find (or Enter)
 * rebuilds dicFind as column index to text and raises FindEvent. The host then searches and calls
 * FindResEvent, whose default handler writes the result into the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 查找窗口：选一列、输入文字，查找下一个。
    /// 查找条件放在 dicFind（列下标 → 文字），由 FindEvent 通知宿主；宿主以 FindResEvent 回报结果。
    /// </summary>
    public class FindWnd : Form
    {
        public class FindResultEvent : EventArgs
        {
            public bool bFind;
            public bool bLast;
            /// <summary>
            /// Stays -1 unless a match is reported; it is displayed as nIndex + 1.
            /// </summary>
            public int nIndex = -1;
        }

        private readonly ComboBox _cmbCol = new ComboBox();
        private readonly TextBox _txt = new TextBox();
        private readonly Button _btnFind = new Button();
        private readonly Label _lblResult = new Label();
        /// <summary>
        /// Maps each display name shown in the combo box to its column index.
        /// </summary>
        private readonly Dictionary<string, int> _columns;

        public Dictionary<int, string> dicFind = new Dictionary<int, string>();

        public event EventHandler FindEvent;

        /// <summary>
        /// A public delegate field, not an event: the host invokes it to report a result, and
        /// assigning it replaces the label update.
        /// </summary>
        public EventHandler<FindResultEvent> FindResEvent;

        public FindWnd(Dictionary<string, int> columns)
        {
            _columns = columns;
            Text = Common.Resource.Resource.find;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Width = 340;
            Height = 130;
            _cmbCol.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbCol.Items.AddRange(columns.Keys.Cast<object>().ToArray());
            if (_cmbCol.Items.Count > 0)
            {
                _cmbCol.SelectedIndex = 0;
            }
            _cmbCol.SetBounds(10, 10, 120, 24);
            _txt.SetBounds(140, 10, 180, 24);
            _btnFind.Text = Common.Resource.Resource.find;
            _btnFind.SetBounds(245, 45, 75, 25);
            _btnFind.Click += BtnFind_Click;
            _lblResult.SetBounds(10, 50, 220, 20);
            Controls.AddRange(new Control[] { _cmbCol, _txt, _btnFind, _lblResult });
            AcceptButton = _btnFind;
            FindResEvent = OnFindResult;
        }

        private void BtnFind_Click(object sender, EventArgs e)
        {
            // A new dictionary on every click, so a reference kept from an earlier search is not
            // changed.
            dicFind = new Dictionary<int, string>();
            // With no column or empty text, FindEvent still fires, with an empty dicFind.
            if (_cmbCol.SelectedItem != null && !string.IsNullOrEmpty(_txt.Text))
            {
                // The combo items are this dictionary's keys, so the lookup finds the selected
                // name.
                dicFind[_columns[(string)_cmbCol.SelectedItem]] = _txt.Text;
            }
            FindEvent?.Invoke(this, EventArgs.Empty);
        }

        private void OnFindResult(object sender, FindResultEvent e)
        {
            // Shows a 1-based position, so nIndex 4 shows "5"; bLast is not read here.
            _lblResult.Text = e.bFind ? (e.nIndex + 1).ToString() : Common.Resource.Resource.find + ": 0";
        }
    }
}
