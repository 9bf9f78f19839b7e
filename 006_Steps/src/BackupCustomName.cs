/*
 * Dialog for building a backup file name. A checked list holds every CustomFileNameType: checked
 * items go into the name, in the order of the list. A check box chooses '-' instead of '_' as the
 * separator. The caller fills AllCustomFileNameTypee with the saved order,
 * SelectCustomFileNameType with the chosen items and sets SaveFileNameMiddleLine before showing
 * the dialog. Load builds the list, the up and down buttons reorder it, and OK refills both lists
 * in place from the current list. Cancel leaves the lists and the flag unchanged. When EnableEdit
 * is false, every input and OK are disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 备份的自定义文件名: 勾选接在自定义名后面的项并排定顺序, 选择分隔符(_ 或 -)
    /// </summary>
    public class BackupCustomName : Form
    {
        private CheckedListBox checkedListBoxName = new CheckedListBox();
        private Button btnUp = new Button();
        private Button btnDown = new Button();
        private CheckBox checkBoxMiddleLine = new CheckBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        /// <summary>
        /// 可选的项(显示顺序)与选中的项(按顺序)
        /// </summary>
        public List<Common.SystemSet.CustomFileNameType> AllCustomFileNameTypee { get; } = new List<Common.SystemSet.CustomFileNameType>();
        public List<Common.SystemSet.CustomFileNameType> SelectCustomFileNameType { get; } = new List<Common.SystemSet.CustomFileNameType>();
        /// <summary>
        /// 以 - 分隔(否则以 _ 分隔)
        /// </summary>
        public bool SaveFileNameMiddleLine { get; set; }
        public bool EnableEdit { get; set; } = true;

        /// <summary>
        /// Each list entry wraps one type, so the CheckedListBox shows SystemSet.Text(T) while OK
        /// can still read the enum value.
        /// </summary>
        private class NameItem
        {
            public Common.SystemSet.CustomFileNameType T;
            public override string ToString()
            {
                return Common.SystemSet.Text(T);
            }
        }

        public BackupCustomName()
        {
            this.Text = Common.Resource.Resource.customSet;
            this.Icon = Common.ProgramImage.Icon;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(280, 260);

            checkedListBoxName.Location = new System.Drawing.Point(12, 12);
            checkedListBoxName.Size = new System.Drawing.Size(200, 180);
            // CheckOnClick toggles the check on the first click, without the item having to be
            // selected first.
            checkedListBoxName.CheckOnClick = true;
            btnUp.Location = new System.Drawing.Point(222, 12);
            btnUp.Size = new System.Drawing.Size(45, 23);
            btnUp.Text = "↑";
            btnUp.Click += (s, e) => MoveItem(-1);
            btnDown.Location = new System.Drawing.Point(222, 41);
            btnDown.Size = new System.Drawing.Size(45, 23);
            btnDown.Text = "↓";
            btnDown.Click += (s, e) => MoveItem(1);
            checkBoxMiddleLine.AutoSize = true;
            checkBoxMiddleLine.Location = new System.Drawing.Point(12, 200);
            checkBoxMiddleLine.Text = "-";
            btnOK.Location = new System.Drawing.Point(111, 225);
            btnOK.Text = Common.Resource.Resource.ok;
            btnOK.Click += btnOK_Click;
            btnCancel.Location = new System.Drawing.Point(192, 225);
            btnCancel.Text = Common.Resource.Resource.cancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            // CancelButton makes Esc close the dialog as cancelled.
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { checkedListBoxName, btnUp, btnDown, checkBoxMiddleLine, btnOK, btnCancel });
            this.Load += BackupCustomName_Load;
        }

        private void BackupCustomName_Load(object sender, EventArgs e)
        {
            // 没有保存过顺序时列出全部项; 新增的项接在后面
            List<Common.SystemSet.CustomFileNameType> all = new List<Common.SystemSet.CustomFileNameType>(AllCustomFileNameTypee);
            // Enum values missing from the saved order are added at the end in declaration order;
            // saved [B, A] with enum A, B, C lists B, A, C.
            foreach (Common.SystemSet.CustomFileNameType t in Enum.GetValues(typeof(Common.SystemSet.CustomFileNameType)))
            {
                if (!all.Contains(t))
                {
                    all.Add(t);
                }
            }
            foreach (Common.SystemSet.CustomFileNameType t in all)
            {
                // The check state comes only from membership in SelectCustomFileNameType; the
                // order that list had is ignored, and the display order decides.
                checkedListBoxName.Items.Add(new NameItem() { T = t }, SelectCustomFileNameType.Contains(t));
            }
            checkBoxMiddleLine.Checked = SaveFileNameMiddleLine;

            checkedListBoxName.Enabled = EnableEdit;
            btnUp.Enabled = EnableEdit;
            btnDown.Enabled = EnableEdit;
            checkBoxMiddleLine.Enabled = EnableEdit;
            btnOK.Enabled = EnableEdit;
        }

        private void MoveItem(int step)
        {
            int index = checkedListBoxName.SelectedIndex;
            int to = index + step;
            // Does nothing when no item is selected or the item is already at either end, e.g. Up
            // on index 0 gives to = -1.
            if (index < 0 || to < 0 || to >= checkedListBoxName.Items.Count)
            {
                return;
            }
            object item = checkedListBoxName.Items[index];
            // The check state is read before the item is removed, because RemoveAt loses it, and
            // is restored at the new index.
            bool bChecked = checkedListBoxName.GetItemChecked(index);
            checkedListBoxName.Items.RemoveAt(index);
            checkedListBoxName.Items.Insert(to, item);
            checkedListBoxName.SetItemChecked(to, bChecked);
            // Selecting the moved item again lets repeated clicks keep moving it.
            checkedListBoxName.SelectedIndex = to;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both properties are get-only, so the caller's own list objects are cleared and
            // refilled instead of replaced.
            AllCustomFileNameTypee.Clear();
            SelectCustomFileNameType.Clear();
            for (int i = 0; i < checkedListBoxName.Items.Count; i++)
            {
                // Items are read in display order, so SelectCustomFileNameType ends up in the
                // order the user arranged.
                Common.SystemSet.CustomFileNameType t = ((NameItem)checkedListBoxName.Items[i]).T;
                AllCustomFileNameTypee.Add(t);
                if (checkedListBoxName.GetItemChecked(i))
                {
                    SelectCustomFileNameType.Add(t);
                }
            }
            SaveFileNameMiddleLine = checkBoxMiddleLine.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
