/*
 * A modal dialog for a water cooler's temperature and flow, passed in and out as plain text
 * through Temp and Flow. The caller sets SysUnit and EnableEdit before showing it, because Load
 * reads both once. Load puts the temperature unit from SysUnit beside the box and disables both
 * boxes when editing is off. OK sets DialogResult to OK only when editing is on and both boxes
 * hold non-blank text. The text is never converted here, so it stays in whatever unit the caller
 * wrote it.
 */
using System;
using Common;
using Common.Resource;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 水冷机设定
    /// </summary>
    public partial class WaterCoolerWnd : Form
    {
        /// <summary>
        /// InitializeComponent must run first, since RefreshLanguage writes into the controls it
        /// creates and replaces the designer captions with resource texts.
        /// </summary>
        public WaterCoolerWnd()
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
        /// <summary>
        /// Read only in Load, so assigning a new unit system after the form has loaded leaves the
        /// unit label unchanged.
        /// </summary>
        public Common.SystemUnit SysUnit
        {
            get { return _sysUnit; }
            set { _sysUnit = value; }
        }

        /// <summary>
        /// Reads and writes the box directly; no parsing or unit conversion happens on either side.
        /// </summary>
        public string Temp
        {
            get { return this.txtTemp.Text; }
            set { this.txtTemp.Text = value; }
        }

        public string Flow
        {
            get { return this.txtFlow.Text; }
            set { this.txtFlow.Text = value; }
        }

        /// <summary>
        /// Defaults to true; it is read twice, once at Load to lock the boxes and again when OK is
        /// clicked.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        //// 刷新语言
        private void RefreshLanguage()
        {
            this.Text = Resource.WaterCoolerParam;
            this.lblTemp.Text = Resource.temp;
            this.lblFlow.Text = Resource.flow;
            this.btnOK.Text = Resource.ok;
            this.btnCancel.Text = Resource.cancel;
        }

        //// 加载参数
        private void WaterCoolerWnd_Load(object sender, EventArgs e)
        {
            //// 加载系统单位到文本框中
            this.lblTempUnit.Text = this._sysUnit.GetUnitStr(Common.Unit.type.Temp);

            // Checked only at load, so changing EnableEdit later does not lock or unlock the
            // boxes, but it still changes what OK does.
            if (!this.EnableEdit)
            {
                this.txtTemp.Enabled = false;
                this.txtFlow.Enabled = false;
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
            // With editing off, OK skips the checks and leaves DialogResult unset, so the caller
            // sees the same result as a cancel.
            if (this._enableEdit)
            {
                ////检测温度不能为空
                if (string.IsNullOrWhiteSpace(this.txtTemp.Text))
                {
                    // Resource1.empty takes the field caption as its placeholder; returning keeps
                    // the dialog open. Text of only spaces also counts as empty.
                    MessageBox.Show(string.Format(Resource1.empty, this.lblTemp.Text));
                    return;
                }

                ////检测流量不能为空
                if (string.IsNullOrWhiteSpace(this.txtFlow.Text))
                {
                    MessageBox.Show(string.Format(Resource1.empty, this.lblFlow.Text));
                    return;
                }

                //// 成功
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }
    }
}
