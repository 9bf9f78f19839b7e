/*
 * Shows the approval grid used before changed steps are sent, with one row per PopupParam.type
 * value: a checkbox, a read-only item name and an editable value. Rows are filled from Popup, or
 * from the constructor's default when Popup is null. OnGetParam reads them back into a fresh
 * PopupParam, requires a number in every checked row, and then calls CheckPwd. PopupResult is set
 * only when all of this passes.
 */
using System;
using Common;

namespace Steps.PopUp
{
    /// <summary>
    /// 修改工步后发送前的审批：各审批项是否选中与它的值(容量的百分比等)，确定要管理员密码
    /// </summary>
    public class PopUpWnd : ParamDialog
    {
        private readonly PopupParam _default;

        public PopupParam Popup { get; set; }
        /// <summary>
        /// 标称容量(文字)，审批值以它的百分比换算
        /// </summary>
        public string MultCap { get; set; } = string.Empty;
        public Network.Client Client { get; set; }
        public Func<bool, bool> CheckPwd { get; set; }
        public PopupParam PopupResult { get; private set; }

        public PopUpWnd(PopupParam defaultParam)
        {
            _default = defaultParam ?? new PopupParam();
            Text = Common.Resource.Resource.step;
            AddGrid("Item", Common.Resource.Resource.value);
            // Inserting the checkbox column at index 0 shifts the name column to 1, which is made
            // read-only, and the value column to 2, which OnGetParam reads.
            _grid.Columns.Insert(0, new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = string.Empty, Width = 30 });
            _grid.Columns[1].ReadOnly = true;
        }

        protected override void OnShowParam()
        {
            _grid.AllowUserToAddRows = false;
            PopupParam p = Popup ?? _default;
            foreach (PopupParam.type t in Enum.GetValues(typeof(PopupParam.type)))
            {
                int i = (int)t;
                // The enum's integer value is used as the list index. If a list is shorter than
                // that index, the row shows unchecked with an empty value instead of throwing.
                _grid.Rows.Add(i < p.ListChecked.Count && p.ListChecked[i], t.ToString(), i < p.ListItems.Count ? p.ListItems[i] : string.Empty);
            }
        }

        protected override bool OnGetParam()
        {
            PopupParam p = new PopupParam();
            // The loop stops at the new object's ListChecked count, so grid rows beyond it are not
            // read.
            for (int i = 0; i < _grid.Rows.Count && i < p.ListChecked.Count; i++)
            {
                object check = _grid.Rows[i].Cells[0].Value;
                string value = _grid.Rows[i].Cells[2].Value == null ? string.Empty : _grid.Rows[i].Cells[2].Value.ToString().Trim();
                double d;
                // A checkbox cell that was never touched can hold null, and that counts as
                // unchecked.
                p.ListChecked[i] = check is bool && (bool)check;
                // Unchecked rows are not validated, so their text is kept even if it is not a
                // number.
                if (p.ListChecked[i] && !double.TryParse(value, out d))
                {
                    System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                    return false;
                }
                p.ListItems[i] = value;
            }
            // The password check runs only after every row passes. A null CheckPwd skips it, and a
            // false result returns without changing PopupResult.
            if (CheckPwd != null && !CheckPwd(true))
            {
                return false;
            }
            PopupResult = p;
            return true;
        }
    }
}
