/*
 * Modal dialog for renaming a curve. The caller sets CurveName, and the Load handler copies it
 * into the text box. OK writes the trimmed text back and closes with DialogResult.OK. Cancel
 * closes with DialogResult.Cancel and leaves CurveName unchanged.
 */
using System;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 曲线改名: 输入新的曲线名称
    /// </summary>
    public class WndRename : Form
    {
        private Label lblCurveName = new Label();
        private TextBox txtCurveName = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        /// <summary>
        /// 确定后输入的名称
        /// </summary>
        public string CurveName { get; set; } = string.Empty;

        public WndRename()
        {
            this.Text = Common.Resource.Resource.Rename;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(300, 80);

            lblCurveName.AutoSize = true;
            lblCurveName.Location = new System.Drawing.Point(12, 15);
            lblCurveName.Text = Common.Resource.Resource.curveName;
            txtCurveName.Location = new System.Drawing.Point(90, 12);
            txtCurveName.Size = new System.Drawing.Size(195, 21);
            btnOK.Location = new System.Drawing.Point(129, 45);
            btnOK.Text = Common.Resource.Resource.ok;
            btnOK.Click += btnOK_Click;
            btnCancel.Location = new System.Drawing.Point(210, 45);
            btnCancel.Text = Common.Resource.Resource.cancel;
            // Giving the button a DialogResult lets Cancel and Escape close the dialog without a
            // handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            // Enter runs btnOK_Click through AcceptButton; btnOK has no DialogResult of its own,
            // so the handler sets it.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblCurveName, txtCurveName, btnOK, btnCancel });
            // The copy happens at Load, not in the constructor, so a CurveName set after
            // construction is still shown.
            this.Load += (s, e) => txtCurveName.Text = CurveName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The text is trimmed, so a name of only spaces comes back as an empty string, which
            // callers must handle.
            CurveName = txtCurveName.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
