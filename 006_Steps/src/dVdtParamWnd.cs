/*
 * A dialog for a voltage step dV and a time span dt, entered as text in SysUnit's display units
 * and passed back unconverted through dV and dT. The caller sets SysUnit, EnableEdit,
 * SysMinRecordTime and OtherEdit before showing it. On OK, both fields may be left blank together
 * unless OtherEdit is set, and once either field is filled both are required. When both are
 * filled, dV must not show as "0" and dt must not fall below SysMinRecordTime. DialogResult
 * becomes OK only after all of these checks pass.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.Resource;

namespace Steps
{
    /// <summary>
    /// dV/dt 参数设定
    /// </summary>
    public partial class dVdtParamWnd : Form
    {
        public dVdtParamWnd()
        {
            //// 初始化控件
            this.InitializeComponent();
            //// 设置窗口图标
            this.Icon = ProgramImage.Icon;
            //// 刷新语言
            this.RefreshLanguage();
        }

        //// 系统单位
        Common.SystemUnit _sysUnit = new Common.SystemUnit();
        public Common.SystemUnit SysUnit
        {
            get { return _sysUnit; }
            set { _sysUnit = value; }
        }

        /// <summary>
        /// Raw text of the box; btnOK_Click converts this same value, so text set here before
        /// showing is checked like typed input.
        /// </summary>
        public string dV
        {
            get { return this.txtdV.Text; } 
            set { this.txtdV.Text = value; }
        }

        public string dT
        {
            get { return this.txtdT.Text; }
            set { this.txtdT.Text = value; }
        }

        /// <summary>
        /// Left empty, it turns off the minimum-dt check. Otherwise it must parse as a number, or
        /// double.Parse in btnOK_Click throws.
        /// </summary>
        private string _sysMinRecordTime = string.Empty;
        public string SysMinRecordTime
        {
            get { return _sysMinRecordTime; }
            set { _sysMinRecordTime = value; }
        }

        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        //// 其他Data是否可以编辑，用来解决快捷菜单修改dV.dT出现不能编辑bug
        public bool OtherEdit { get; set; }

        //// 刷新语言
        private void RefreshLanguage()
        {
            // The captions are fixed strings, not resources; Load then replaces them with versions
            // that carry the unit.
            this.Text = "dV/dt";
            this.lbldV.Text = "dV";
            this.lbldT.Text = "dt";
            this.btnOK.Text = Resource.ok;
            this.btnCancel.Text = Resource.cancel;
        }

        //// 加载参数
        private void WaterCoolerWnd_Load(object sender, EventArgs e)
        {
            //// 加载系统单位到文本框中
            this.lbldV.Text = "dV(" + this._sysUnit.GetUnitStr(Common.Unit.type.Volt) + ")：";
            // Unit names for Volt and Time come from SysUnit, so the labels follow whatever unit
            // system the caller assigned before the form loaded.
            this.lbldT.Text = "dt(" + this._sysUnit.GetUnitStr(Common.Unit.type.Time) + ")：";
            // Checked only at load; a later change to EnableEdit affects only what OK does.
            if (!this.EnableEdit)
            {
                this.txtdV.Enabled = false;
                this.txtdT.Enabled = false;
            }

        }

        //// Cancel按钮单击
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //// OK按钮单击
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With editing off, OK closes without setting DialogResult, so the caller sees a
            // cancel.
            if (this._enableEdit)
            {
                // If both boxes are blank and OtherEdit is false, the checks are skipped and OK
                // succeeds with empty dV and dT. If dV is "5" and dt is blank, the "dt" empty
                // message shows.
                bool checkEmpty = false;
                if (!string.IsNullOrWhiteSpace(this.txtdV.Text) || !string.IsNullOrWhiteSpace(this.txtdT.Text))
                {
                    checkEmpty = true;
                }
                else if (this.OtherEdit)
                {
                    checkEmpty = true;
                }

                if (checkEmpty)
                {
                    if (string.IsNullOrWhiteSpace(this.txtdV.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, "dV"));
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(this.txtdT.Text))
                    {
                        MessageBox.Show(string.Format(Resource1.empty, "dt"));
                        return;
                    }
                }

                // Both-blank input reaches this point only when checkEmpty was false, and such
                // input skips the range checks.
                if (!string.IsNullOrWhiteSpace(this.txtdV.Text) && !string.IsNullOrWhiteSpace(this.txtdT.Text))
                {
                    double dV = this._sysUnit.ToBaseValue(this.dV, Unit.type.Volt);
                    // dV goes to base units and back to display text with 0 as the third argument,
                    // and it is refused when that text is exactly "0".
                    if (this._sysUnit.ToDisplayValueStr(dV, Unit.type.Volt, 0, true).Equals("0"))
                    {
                        MessageBox.Show(string.Format(Resource2.largeThan, "dV", "0"));
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(this._sysMinRecordTime))
                    {
                        // The minimum is parsed as a double and cast through Int64 to uint before
                        // the comparison.
                        uint nMinRecordTime = (uint)BTS.ToInt64(double.Parse(this._sysMinRecordTime));
                        // If SysMinRecordTime is "100" and dt converts to a base value of 50, then
                        // 50 < 100 and OK is refused.
                        if (BTS.ToUInt32(this._sysUnit.ToBaseValue(this.txtdT.Text, Unit.type.Time)) < nMinRecordTime)
                        {
                            // The message appends "ms" to the raw SysMinRecordTime string.
                            MessageBox.Show(string.Format("dt {0}{1}ms", Resource.CanNotLessThan, this._sysMinRecordTime));
                            return;
                        }
                    }
                }

                //// 成功
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }
    }
}
