/*
 * Dialog that hosts a TelletiaPrtWhole page as a borderless child form to edit a step file's
 * advanced protection. On Load it makes sure PrtParam exists, initializes the page with the edit
 * flag and StartMode, and loads PrtParam.Whole. OK clones PrtParam, writes the page's values into
 * the clone's Whole and then swaps the clone in. StartMode and PrtParam must be set before the
 * form is shown.
 */
using System;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 工步文件的高级保护：整体保护页(TelletiaPrtWhole)，确定时写回 PrtParam
    /// </summary>
    public class AdvancedInStep : Form
    {
        private readonly bool _enableEdit;
        private readonly TelletiaProtect.TelletiaPrtWhole _wholeWnd = new TelletiaProtect.TelletiaPrtWhole();

        public SystemSet.StartMode StartMode { get; set; }
        public StepTelletiaPrtItem PrtParam { get; set; }

        public AdvancedInStep(bool bEnableEdit)
        {
            _enableEdit = bEnableEdit;
            Width = 820;
            Height = 620;
            StartPosition = FormStartPosition.CenterParent;
            // With TopLevel false, the form can sit inside this one as an ordinary child control.
            _wholeWnd.TopLevel = false;
            _wholeWnd.FormBorderStyle = FormBorderStyle.None;
            _wholeWnd.Dock = DockStyle.Fill;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnOK = new Button { Text = Common.Resource.Resource.ok };
            // Cancel closes through its DialogResult and never touches PrtParam.
            Button btnCancel = new Button { Text = Common.Resource.Resource.cancel, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(_wholeWnd);
            Controls.Add(buttons);
            Load += AdvancedInStep_Load;
        }

        private void AdvancedInStep_Load(object sender, EventArgs e)
        {
            // A default created here gives OK an object to clone even when the caller passed none.
            if (PrtParam == null)
            {
                PrtParam = new StepTelletiaPrtItem();
            }
            _wholeWnd.Init(_enableEdit, false, StartMode);
            _wholeWnd.SetWhole(PrtParam.Whole, 0);
            _wholeWnd.Show();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_enableEdit)
            {
                // Writing into a clone leaves the caller's original object unchanged; PrtParam
                // then refers to the new object.
                StepTelletiaPrtItem prt = PrtParam.Clone();
                _wholeWnd.GetWhole(prt.Whole);
                PrtParam = prt;
            }
            // With editing off, OK still closes as accepted and PrtParam stays the object loaded
            // at start.
            DialogResult = DialogResult.OK;
        }
    }
}
