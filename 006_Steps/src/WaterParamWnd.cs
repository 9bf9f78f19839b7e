/*
 * A dialog that edits a Common.WaterParam in the units of SysUnit. Load turns the stored
 * temperature and flow into display strings, using a different SysUnit call for each. OK turns the
 * two strings back into base values and stores them in a new WaterParam. The caller sets SysUnit,
 * and optionally WaterParamm, before showing the dialog, then reads WaterParamm after OK. Cancel
 * leaves WaterParamm as the caller set it.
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
    public partial class WaterParamWnd : Form
    {
        /// <summary>
        /// RefreshLanguage needs the controls that InitializeComponent creates, so this order must
        /// stay.
        /// </summary>
        public WaterParamWnd()
        {
            //// 初始化控件
            this.InitializeComponent();
            //// 设置窗口图标
            this.Icon = ProgramImage.Icon;
            //// 刷新语言
            this.RefreshLanguage();
        }

        //水冷机
        Common.WaterParam _waterParam;
        /// <summary>
        /// Null at the start leaves both boxes empty. After OK it holds a new object, not the one
        /// passed in, so the caller must read it back.
        /// </summary>
        public Common.WaterParam WaterParamm
        {
            get { return _waterParam; }
            set { _waterParam = value; }
        }

        //// 系统单位
        Common.SystemUnit _sysUnit = new Common.SystemUnit();
        public Common.SystemUnit SysUnit
        {
            get { return _sysUnit; }
            set { _sysUnit = value; }
        }

        //// 刷新语言
        private void RefreshLanguage()
        {
            this.Text = Resource.WaterParam;
            this.lblTemp.Text = Resource.temp;
            this.lblFlow.Text = Resource.flow;
            this.btnOK.Text = Resource.ok;
            this.btnCancel.Text = Resource.cancel;
        }

        //// 加载参数
        private void WaterParam_Load(object sender, EventArgs e)
        {
            //// 加载系统单位到文本框中
            this.lblTempUnit.Text = this._sysUnit.GetUnitStr(Common.Unit.type.Temp);
            // Both unit labels are set before the null check, so they show even when there is no
            // parameter to display.
            this.lblFlowUnit.Text = this._sysUnit.GetUnitStr(Common.Unit.type.Flow);
            if (null == this._waterParam)
            {
                return;
            }
            this.txtTemp.Text = this._sysUnit.ToDisplayTempStr(this._waterParam.WaterTemp.ToString(), true);
            this.txtFlow.Text = this._sysUnit.ToDisplayValueStr(this._waterParam.WaterFlow, Unit.type.Flow, 1000, true);
        }

        //// OK按钮单击
        private void btnOK_Click(object sender, EventArgs e)
        {
            //检测温度不能为空
            if (string.IsNullOrEmpty(this.txtTemp.Text))
            {
                // This check rejects only an empty string; text made of spaces goes on to
                // ToBaseValue.
                MessageBox.Show(string.Format(Resource1.empty, this.lblTemp.Text));
                return;
            }
            //检测流量不能为空
            if (string.IsNullOrEmpty(this.txtFlow.Text))
            {
                MessageBox.Show(string.Format(Resource1.empty, this.lblFlow.Text));
                return;
            }
            //转换
            this._waterParam = new Common.WaterParam();
            // ToBaseValue returns a double, which is narrowed to float here, so the stored
            // WaterParam holds base units rather than display units.
            this._waterParam.WaterTemp = (float)this._sysUnit.ToBaseValue(this.txtTemp.Text, Unit.type.Temp);
            this._waterParam.WaterFlow = (float)this._sysUnit.ToBaseValue(this.txtFlow.Text, Unit.type.Flow);
            // The new object holds the dialog's SysUnit object alongside the converted values.
            this._waterParam.SysUnt = this._sysUnit;

            //成功
            this.Close();
            this.DialogResult = DialogResult.OK;
        }

        //// Cancel按钮单击
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // _waterParam is not touched here, so it keeps whatever the caller assigned.
            this.Close();
        }
    }
}
