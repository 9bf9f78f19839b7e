/*
 * Lets the user edit an InsertDataFormat in a dialog. The constructor localizes the labels and
 * fills the four drop-downs from AdapterEnum's default lists. A caller sets DataContentType,
 * InsertFormat and EnableEdit before the form loads, because the Load handler calls SetValue,
 * which reads those fields to pick the visible panels and to copy the format into the controls. On
 * OK, GetValue builds a new format from the controls, validates it, records in IsChanged whether
 * it differs from the old one, and replaces InsertFormat for the caller to read after closing.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.Resource;
using CommonCtrl;

namespace Steps
{
    /// <summary>
    /// 数据格式窗口
    /// </summary>
    public partial class InsertDataFormatWnd : Form
    {
        public InsertDataFormatWnd()
        {
            // InitializeComponent must run first so the controls exist before RefreshLanguage and
            // Init use them.
            InitializeComponent();
            RefreshLanguage();
            // Init selects index 0 in every combo, so each has a default selection before SetValue
            // runs on Load.
            Init();
            Icon = ProgramImage.Icon;
        }

        /// <summary>
        /// 是否发生改变
        /// </summary>
        private bool _isChanged = false;

        /// <summary>
        /// 修改与否
        /// </summary>
        public bool IsChanged
        {
            // Written by GetValue: true when there was no previous format or the new one is not
            // Equals to it.
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        /// <summary>
        /// When false, Load disables the input area and the OK button. SetValue also uses it to set
        /// the Enabled state of the write-type and byte-order combos.
        /// </summary>
        private bool _enableEdit = true;

        /// <summary>
        /// 是否可以编辑
        /// </summary>
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        /// <summary>
        /// Starts as a Bytes-content format so SetValue has values to show if the caller never
        /// assigns one. GetValue replaces this reference with a new object rather than changing the
        /// old one.
        /// </summary>
        private InsertDataFormat _insertFormat = new InsertDataFormat(AdapterEnum.DataContentTypes.Bytes);

        /// <summary>
        /// 数据格式
        /// </summary>
        public InsertDataFormat InsertFormat
        {
            get { return _insertFormat; }
            set { _insertFormat = value; }
        }

        /// <summary>
        /// Only the Value case changes the layout: it shows the length fields, enables the write
        /// type and locks the byte order. Any other value hides the length fields and enables the
        /// byte order instead.
        /// </summary>
        private AdapterEnum.DataContentTypes _dataContentType;

        /// <summary>
        /// 上传数据类型
        /// </summary>
        public AdapterEnum.DataContentTypes DataContentType
        {
            get { return _dataContentType; }
            set { _dataContentType = value; }
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertDataFormatWnd_Load(object sender, EventArgs e)
        {
            // Called here rather than in the constructor so that properties assigned after
            // construction are reflected in the controls.
            SetValue();
            if (!_enableEdit)
            {
                ExternalAdapterWnd.SetControlEnable(flowLayoutPanel1, _enableEdit);
                this.btnOK.Enabled = _enableEdit;
            }
        }

        public void InsertDataFormatWnd_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// 刷新语言
        /// </summary>
        private void RefreshLanguage()
        {
            Text = Resource.InsertDataFormat;
            this.lblEndianType.Text = Resource.Order;
            this.lblDataType.Text = Resource.dataType;
            this.lblSpecifyTransferType.Text = Resource.SpecifyParseType;
            this.checkBoxCurrSave.Text = Resource.DataConvertASCII;
            this.lblWriteType.Text = Resource.WriteMethod;
            this.lblIntegerLen.Text = Resource.IntegerLen;
            this.lblDecimalLen.Text = Resource.decimalPoint;
            this.btnOK.Text = Resource.ok;
            this.btnCancel.Text = Resource.cancel;
        }

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void Init()
        {
            this.comboBoxEndianType.Items.Clear();
            // Combos hold display texts from AdapterEnum.Text; GetValue turns them back into enum
            // values through the matching Get* lookups, so each Text mapping and its lookup must
            // round-trip.
            foreach (AdapterEnum.EndianTypes t in AdapterEnum.DefaultEndianTypes)
            {
                this.comboBoxEndianType.Items.Add(AdapterEnum.Text(t));
            }
            this.comboBoxEndianType.SelectedIndex = 0;

            this.comboBoxDataType.Items.Clear();
            foreach (AdapterEnum.DataTypes t in AdapterEnum.DefaultDataTypes)
            {
                this.comboBoxDataType.Items.Add(AdapterEnum.Text(t));
            }
            this.comboBoxDataType.SelectedIndex = 0;

            this.comboBoxSpecifyTransferType.Items.Clear();
            // The transfer-type list is filled from the 64-bit special list.
            foreach (AdapterEnum.SpecialEndianTypes t in AdapterEnum.DefaultSpecialEndianTypes64)
            {
                this.comboBoxSpecifyTransferType.Items.Add(AdapterEnum.Text(t));
            }
            this.comboBoxSpecifyTransferType.SelectedIndex = 0;

            this.comboBoxWriteType.Items.Clear();
            foreach (AdapterEnum.WriteTypes t in AdapterEnum.DefaultWriteTypes)
            {
                this.comboBoxWriteType.Items.Add(AdapterEnum.Text(t));
            }
            this.comboBoxWriteType.SelectedIndex = 0;
            this.panelCurrSave.Visible = false;
        }

        private void comboBoxWriteType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is parsed only so that a text AdapterEnum cannot map gets logged; no
                // state changes here.
                AdapterEnum.GetWriteTypes(this.comboBoxWriteType.Text);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 改变数据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Also fires when Init sets SelectedIndex and when SetValue assigns Text. The
                // refresh only acts when the content type is Value.
                AdapterEnum.DataTypes t = AdapterEnum.GetDataTypes(this.comboBoxDataType.Text);
                RefreshIntegerAndDecimalControl(t);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 根据数据类型刷新 整数小数的显示与否
        /// </summary>
        /// <param name="t"></param>
        private void RefreshIntegerAndDecimalControl(AdapterEnum.DataTypes t)
        {
            // Outside Value content the length panels stay as SetValue left them, hidden.
            if (this._dataContentType != AdapterEnum.DataContentTypes.Value)
                return;

            // Float types show both fields. Integer types reuse the first field as a total string
            // length and clear the decimal text. Types that are neither leave the panels
            // unchanged. For example, switching from a float to an integer type relabels the first
            // field and hides the second.
            if (AdapterEnum.IsFloat(t))
            {
                this.panelIntegerLen.Visible = true;
                this.panelDecimalLen.Visible = true;
                this.lblIntegerLen.Text = Resource.IntegerLen;
            }
            else if (AdapterEnum.IsInteger(t))
            {
                this.panelIntegerLen.Visible = true;
                this.panelDecimalLen.Visible = false;
                this.lblIntegerLen.Text = Resource.StringLen;
                this.txtDecimalLen.Text = string.Empty;
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string strErr;
            // On a validation failure the message is shown and the dialog stays open. InsertFormat
            // and IsChanged keep their old values, because GetValue returns before assigning them.
            if (!GetValue(out strErr))
            {
                System.Windows.Forms.MessageBox.Show(strErr);
                return;
            }

            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 设置 特定转换类型的控件
        /// </summary>
        private void SetPanelSpecifyTransferTypeControl()
        {
            // In Value content the transfer type is hidden and forced to the NONE text, so
            // GetValue reads NONE back from the combo.
            if (this._dataContentType == AdapterEnum.DataContentTypes.Value)
            {
                this.panelSpecifyTransferType.Visible = false;
                this.comboBoxSpecifyTransferType.Text =
                    AdapterEnum.Text(AdapterEnum.SpecialEndianTypes.NONE);
            }
            else
            {
                this.panelSpecifyTransferType.Visible = true;
            }
        }

        /// <summary>
        /// 设置值
        /// </summary>
        public void SetValue()
        {
            try
            {
                if (this._dataContentType == AdapterEnum.DataContentTypes.Value)
                {
                    this.panelIntegerLen.Visible = true;
                    this.panelDecimalLen.Visible = true;
                    this.comboBoxWriteType.Enabled = this._enableEdit;
                    this.comboBoxEndianType.Enabled = false;
                }
                else
                {
                    this.panelIntegerLen.Visible = false;
                    this.panelDecimalLen.Visible = false;
                    this.comboBoxWriteType.Enabled = false;
                    this.comboBoxEndianType.Enabled = this._enableEdit;
                }

                // With a null format only the layout is applied and the combos keep Init's
                // defaults. A later OK then sets IsChanged to true.
                if (_insertFormat == null)
                    return;
                // Assigning Text on these DropDownList combos selects the matching item, which
                // raises the data-type and write-type change handlers.
                this.comboBoxEndianType.Text = AdapterEnum.Text(this._insertFormat.EndianType);
                this.comboBoxDataType.Text = AdapterEnum.Text(this._insertFormat.DataType);
                this.comboBoxSpecifyTransferType.Text =
                    AdapterEnum.Text(this._insertFormat.SpecifyParseType);
                this.comboBoxWriteType.Text = AdapterEnum.Text(this._insertFormat.WriteType);
                this.txtDecimalLen.Text = this._insertFormat.DecimalLen;
                this.txtIntegerLen.Text = this._insertFormat.IntegerLen;

                // Runs after the texts are copied, so the NONE override in Value content replaces
                // the stored SpecifyParseType. The data-type refresh then adjusts the panel
                // visibility set above; for integer types it hides the decimal panel.
                this.SetPanelSpecifyTransferTypeControl();
                RefreshIntegerAndDecimalControl(this._insertFormat.DataType);
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <returns></returns>
        public bool GetValue(out string strErr)
        {
            strErr = string.Empty;
            try
            {
                // The new format is always built with Bytes content. Lengths are copied into it
                // only in Value content.
                InsertDataFormat _format = new InsertDataFormat(AdapterEnum.DataContentTypes.Bytes);
                _format.WriteType = AdapterEnum.GetWriteTypes(this.comboBoxWriteType.Text);
                _format.EndianType = AdapterEnum.GetEndianTypes(this.comboBoxEndianType.Text);
                _format.DataType = AdapterEnum.GetDataTypes(this.comboBoxDataType.Text);
                _format.SpecifyParseType =
                    AdapterEnum.GetSpecialEndianTypes(this.comboBoxSpecifyTransferType.Text);

                // CheckDataType's rules live in InsertDataFormat; its message is passed back
                // unchanged.
                if(!_format.CheckDataType(out strErr))
                {
                    return false;
                }
                if (this._dataContentType == AdapterEnum.DataContentTypes.Value)
                {
                    // Empty lengths are rejected only for the DateAppend write type; with other
                    // write types a blank box is accepted and stored as is. Example: a float type,
                    // DateAppend, and a blank integer box produce the empty-field message built
                    // from the integer label.
                    if (AdapterEnum.IsFloat(_format.DataType))
                    {
                        if (string.IsNullOrWhiteSpace(txtIntegerLen.Text)
                            && _format.WriteType == AdapterEnum.WriteTypes.DateAppend)
                        {
                            // Resource1.empty is used as a format string, with the field's current
                            // label inserted into it.
                            strErr = string.Format(Resource1.empty, this.lblIntegerLen.Text);
                            return false;
                        }

                        if (string.IsNullOrWhiteSpace(txtDecimalLen.Text)
                            && _format.WriteType == AdapterEnum.WriteTypes.DateAppend)
                        {
                            strErr = string.Format(Resource1.empty, this.lblDecimalLen.Text);
                            return false;
                        }

                        _format.IntegerLen = this.txtIntegerLen.Text;
                        _format.DecimalLen = this.txtDecimalLen.Text;
                    }
                    else
                    {
                        // A type that is neither float nor integer skips this check but still
                        // copies the integer text.
                        if (AdapterEnum.IsInteger(_format.DataType)
                            && string.IsNullOrWhiteSpace(txtIntegerLen.Text)
                            && _format.WriteType == AdapterEnum.WriteTypes.DateAppend)
                        {
                            strErr = string.Format(Resource1.empty, this.lblIntegerLen.Text);
                            return false;
                        }
                        _format.IntegerLen = this.txtIntegerLen.Text;
                    }
                }
                // Compared with InsertDataFormat.Equals against the format held before this call,
                // so IsChanged reflects only the latest successful OK.
                _isChanged = _insertFormat == null || !_insertFormat.Equals(_format);
                _insertFormat = _format;
                return true;
            }
            catch (Exception ex)
            {
                // On an exception the full exception text becomes the message shown to the user,
                // and InsertFormat is left unchanged.
                strErr = ex.ToString();
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
