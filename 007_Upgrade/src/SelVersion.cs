/*
 * Modal list for picking one stored backup version. The caller fills ListVersion before showing,
 * and OnLoad copies it into the list box and preselects the first entry. OK stores the selected
 * text in Version; Cancel closes with Version still empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Resource;

namespace Upgrade
{
    /// <summary>
    /// 选择服务器上保存的一个中位机备份版本(恢复用)
    /// </summary>
    public class SelVersion : Form
    {
        private readonly ListBox listBoxVersion = new ListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>
        /// Must be filled before the form loads, because the list box is only filled in OnLoad.
        /// </summary>
        public List<string> ListVersion { get; set; } = new List<string>();

        /// <summary>
        /// 选中的版本
        /// </summary>
        public string Version { get; private set; } = string.Empty;

        public SelVersion()
        {
            Text = Resource.recoveryData;
            ClientSize = new System.Drawing.Size(300, 240);
            StartPosition = FormStartPosition.CenterParent;
            listBoxVersion.SetBounds(10, 10, 280, 180);
            btnOK.SetBounds(130, 200, 75, 28);
            btnOK.Text = Resource.ok;
            btnOK.Click += btnOK_Click;
            btnCancel.SetBounds(215, 200, 75, 28);
            btnCancel.Text = Resource.cancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(listBoxVersion);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            listBoxVersion.Items.AddRange(ListVersion.ToArray());
            // Preselecting lets OK work at once; with an empty list nothing is selected.
            if (listBoxVersion.Items.Count > 0)
            {
                listBoxVersion.SelectedIndex = 0;
            }
            base.OnLoad(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK does nothing and the dialog stays open.
            if (listBoxVersion.SelectedItem == null)
            {
                return;
            }
            Version = listBoxVersion.SelectedItem.ToString();
            // Setting DialogResult closes a modal dialog, so no Close call is needed.
            DialogResult = DialogResult.OK;
        }
    }
}
