/*
 * Shows a dialog that embeds a MsgSigEdit editor for one DBC in its panel and adds an
 * auxiliary-channel checkbox. The caller sets DbcEdit, IsCanFD, MsgIndex, SigIndex, EnableEdit and
 * SysConfParam before showing it. On load, the aux flag is read from DbcEdit, the checkbox is
 * filled and enabled, and the editor is hosted as a child control that fills the panel. On OK with
 * editing enabled, the editor's own OK step must succeed, its DBC is taken back, and IsChanged is
 * raised for editor changes or a changed aux flag.
 */
using System;
using System.Drawing;
using Common;
using System.Windows.Forms;

namespace Steps
{
    public partial class DbcDataEditWnd : Form
    {
        private bool _enableEdit = true;
        private bool _isChanged = false;
        private MsgSigEdit _wnd;
        private Common.DBC _dbcEdit;
        private int _msgIndex;
        private int _sigIndex;
        private bool _isCanFD;
        /// <summary>
        /// The caller replaces this default instance through SysConfParam; RefreshEnable reads
        /// sysSet.AllowEidtXWdbc from it.
        /// </summary>
        SysConfigParam _sysConfParam = new SysConfigParam();
        /// <summary>
        /// Holds the aux flag between load and OK; it is read from DbcEdit on load and written back
        /// to DbcEdit only on OK.
        /// </summary>
        private bool _isAuxChl;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        public Common.DBC DbcEdit
        {
            get { return _dbcEdit; }
            set { _dbcEdit = value; }
        }
        public Common.SysConfigParam SysConfParam
        {
            get { return _sysConfParam; }
            set { _sysConfParam = value; }
        }

        public int MsgIndex
        {
            get { return _msgIndex; }
            set { _msgIndex = value; }
        }

        public int SigIndex
        {
            get { return _sigIndex; }
            set { _sigIndex = value; }
        }

        public bool IsCanFD
        {
            get { return _isCanFD; }
            set { _isCanFD = value; }
        }


        public DbcDataEditWnd()
        {
            Icon = ProgramImage.Icon;
            InitializeComponent();
            RefreshLanguage();
        }

        private void RefreshLanguage()
        {
            this.checkBoxAux.Text = Common.Resource.Resource.auxChl;
            this.toolTip1.SetToolTip(this.checkBoxAux, Common.Resource.Resource.auxChl);
            this.btnOK.Text = Common.Resource.Resource.ok;
            this.Text = Common.Resource.Resource.DBCParameters;
        }
        private void DbcDataEditWnd_Load(object sender, EventArgs e)
        {
            // DbcEdit must be set before the form loads; this handler has no try block, so a null
            // DbcEdit throws here.
            _isAuxChl = DbcEdit.IsAuxChl;
            SetControlValue();
            RefreshEnable();
            _wnd = new MsgSigEdit(DbcEdit, IsCanFD);
            // A Form must have TopLevel set to false before it is added to another control's
            // Controls collection; otherwise the Add call throws.
            _wnd.TopLevel = false;
            _wnd.EnableEdit = _enableEdit;
            _wnd.SysConfParam = _sysConfParam;
            _wnd.MsgIndex = MsgIndex;
            _wnd.SigIndex = SigIndex;
            panelEdit.Controls.Add(_wnd);
            _wnd.Show();
            _wnd.Dock = DockStyle.Fill;
        }

        private void RefreshEnable()
        {
            try
            {
                // If AllowEidtXWdbc is true, the checkbox follows EnableEdit; if not, it is locked
                // and hidden unless the DBC is already an aux channel, so an existing aux flag
                // stays visible but read-only.
                if (_sysConfParam.sysSet.AllowEidtXWdbc)
                {
                    checkBoxAux.Enabled = _enableEdit;
                }
                else
                {
                    checkBoxAux.Enabled = false;
                    if (!_isAuxChl)
                    {
                        checkBoxAux.Visible = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
         }
        private void SetControlValue()
        {
            try
            {
                checkBoxAux.Checked = _isAuxChl;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void GetControlValue()
        {

            try
            {
                _isAuxChl = checkBoxAux.Checked;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
            if (_enableEdit)
            {
                GetControlValue();
                if (_wnd != null)
                {
                    // If the editor's OK step returns false, this dialog stays open and nothing is
                    // applied, not even the aux flag.
                    if (!_wnd.btnOk_Click())
                    {
                        return;
                    }
                    DbcEdit = _wnd.DbcEdit;
                    // IsChanged is raised here for editor changes and below for a changed
                    // auxiliary flag.
                    if(_wnd.IsChanged)
                    {
                        IsChanged = true;
                    }

                }
                // This runs against the DBC returned by the editor and before the assignment
                // below. For example, if IsAuxChl is false and the box is checked, IsChanged
                // becomes true and then the flag is set to true.
                if (DbcEdit.IsAuxChl != _isAuxChl)
                {
                    IsChanged = true;
                }
                DbcEdit.IsAuxChl = _isAuxChl;
            }
            // When EnableEdit is false, OK only closes with DialogResult OK and copies nothing
            // back.
            Close();
            DialogResult = DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                LogFile.LogHit(ex.ToString());
            }
        }

        /// <summary>
        /// The embedded editor is not a top-level form, so its close handler is called here
        /// explicitly.
        /// </summary>
        private void DbcDataEditWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_wnd != null)
            {
                _wnd.MsgSigEdit_FormClosed(sender, e);
            }
        }

        /// <summary>
        /// The checkbox state is read only when OK runs, through GetControlValue.
        /// </summary>
        private void checkBoxAux_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
