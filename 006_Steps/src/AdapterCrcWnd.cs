/*
 * Shows a modal dialog that edits one Common.AdapterCrc: whether a check is applied, its type,
 * start byte, byte length, result position and write method. The constructor builds the controls,
 * sets the localized captions and fills both combo boxes. Load copies CrcInfo into the controls
 * through SetValue, then enables the group only when the check box is ticked and EnableEdit is
 * true. OK runs GetValue, which validates, builds a fresh AdapterCrc, sets IsChanged and replaces
 * CrcInfo. Callers must set CrcInfo and EnableEdit before the form loads, and read them back after
 * it closes with OK.
 */
using CommonCtrl;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Steps
{
    public class AdapterCrcWnd : Form
    {
        bool _isChanged;
        /// <summary>
        /// Stays true from the constructor until the end of Load. This makes the check box handler
        /// ignore the Checked change that SetValue causes, because Load sets the enabled state
        /// itself afterwards.
        /// </summary>
        bool _isLoading;
        IContainer components;
        ToolTip toolTip1;
        Panel paneBody;
        Button btnOK;
        Button btnCancel;
        Panel panel2;
        GroupBoxExBorder groupBoxCrcFlag;
        LimitTextBox txtCrcResultInsertPos;
        LabelX lblCrcResultInsertPos;
        DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCrcFlag;
        LimitTextBox txtCrcLen;
        LabelX lblCrcLen;
        LabelX lblCrcStart;
        LabelX lblCrcType;
        LimitTextBox txtCrcStart;
        private ComboBox comboBoxWriteType;
        private LabelX lblWriteType;
        private ComboBox comboBoxCrcType;

        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }

            set
            {
                _isChanged = value;
            }
        }
        /// <summary>
        /// When false, the group stays disabled even if the check box is ticked. It is read only in
        /// Load and in the check box handler, so a change after loading has no effect until the box
        /// is toggled.
        /// </summary>
        bool _enableEdit = true;
        public bool EnableEdit
        {
            get
            {
                return _enableEdit;
            }
            set
            {
                _enableEdit = value;
            }
        }

        /// <summary>
        /// Replaced by a new object on every successful GetValue, so a caller still holding the old
        /// instance does not see the edits. If it is null, SetValue does nothing and GetValue
        /// counts the result as changed.
        /// </summary>
        Common.AdapterCrc _crcInfo = new Common.AdapterCrc();
        public Common.AdapterCrc CrcInfo
        {
            get
            {
                return _crcInfo;
            }
            set
            {
                _crcInfo = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because RefreshLanguage and Init both use the
        /// controls it creates.
        /// </summary>
        public AdapterCrcWnd()
        {
            _isLoading = true;
            InitializeComponent();
            RefreshLanguage();
            Init();
            Icon = Common.ProgramImage.Icon;
        }

        private void AdapterCrcWnd_Load(object sender, EventArgs e)
        {
            SetValue();

            bool enable = false;
            if (checkBoxCrcFlag.Checked && _enableEdit)
            {
                enable = true;
            }

            ExternalAdapterWnd.SetControlEnable(groupBoxCrcFlag, enable);

            _isLoading = false;
        }

        public void AdapterCrcWnd_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        void RefreshLanguage()
        {
            Text = Common.Resource.Resource.CrcSet;
            checkBoxCrcFlag.Text = Common.Resource.Resource.Crc;
            lblCrcType.Text = Common.Resource.Resource.CrcType;
            lblCrcStart.Text = Common.Resource.Resource.StartByte;
            lblCrcLen.Text = Common.Resource.Resource.ByteLength;
            lblCrcResultInsertPos.Text = Common.Resource.Resource.CrcResultInsertPos;
            lblWriteType.Text = Common.Resource.Resource.WriteMethod;
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
        }

        void Init()
        {
            comboBoxCrcType.Items.Clear();
            // The items are the display texts from AdapterEnum.Text. SetValue and GetValue later
            // match on these strings, so Text and GetCrcTypes/GetWriteTypes must map both ways.
            foreach(Common.AdapterEnum.CrcTypes type in Common.AdapterEnum.DefaultCrcTypes)
            {
                comboBoxCrcType.Items.Add(Common.AdapterEnum.Text(type));
            }
            // Index 0 is the default when CrcInfo does not choose an item. If the default list
            // were empty, this assignment would throw.
            comboBoxCrcType.SelectedIndex = 0;

            comboBoxWriteType.Items.Clear();
            foreach (Common.AdapterEnum.WriteTypes type in Common.AdapterEnum.DefaultWriteTypes)
            {
                comboBoxWriteType.Items.Add(Common.AdapterEnum.Text(type));
            }
            comboBoxWriteType.SelectedIndex = 0;
        }

        private void checkBoxCrcFlag_CheckValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_isLoading)
                {
                    return;
                }
                // Ticking the box enables the group only as far as EnableEdit allows, while
                // unticking always disables it. Exceptions are logged and not rethrown.
                if (checkBoxCrcFlag.Checked)
                {
                    ExternalAdapterWnd.SetControlEnable(groupBoxCrcFlag, _enableEdit);
                }
                else
                {
                    ExternalAdapterWnd.SetControlEnable(groupBoxCrcFlag, false);
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string err;
            // If validation fails, the message is shown and the dialog stays open with CrcInfo
            // unchanged.
            if (GetValue(out err) == false)
            {
                MessageBox.Show(err);
                return;
            }
            Close();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        public void SetValue()
        {
            try
            {
                if (_crcInfo == null)
                {
                    return;
                }
                checkBoxCrcFlag.Checked = _crcInfo.IsCrc;
                comboBoxCrcType.Text = Common.AdapterEnum.Text(_crcInfo.CrcType);
                txtCrcStart.Text = _crcInfo.CrcStart;
                txtCrcLen.Text = _crcInfo.CrcLen;
                txtCrcResultInsertPos.Text = _crcInfo.CrcResultInsertPos;
                comboBoxWriteType.Text = Common.AdapterEnum.Text(_crcInfo.WriteType);
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// The three text fields are required only when the check is on. Whitespace counts as
        /// empty, and the error names the field by its label text. For example, with the box
        /// ticked, start "0" and length "", it returns false with the length label in the message.
        /// When the box is unticked, the texts are still copied exactly as they stand.
        /// </summary>
        public bool GetValue(out string strErr)
        {
            strErr = string.Empty;
            try
            {
                Common.AdapterCrc crcInfo = new Common.AdapterCrc();
                crcInfo.IsCrc = checkBoxCrcFlag.Checked;
                if (crcInfo.IsCrc)
                {
                    if (string.IsNullOrWhiteSpace(txtCrcStart.Text))
                    {
                        strErr = string.Format(Common.Resource.Resource1.empty, lblCrcStart.Text);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCrcLen.Text))
                    {
                        strErr = string.Format(Common.Resource.Resource1.empty, lblCrcLen.Text);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCrcResultInsertPos.Text))
                    {
                        strErr = string.Format(Common.Resource.Resource1.empty, lblCrcResultInsertPos.Text);
                        return false;
                    }
                }
                crcInfo.CrcType = Common.AdapterEnum.GetCrcTypes(comboBoxCrcType.Text);
                crcInfo.CrcStart = txtCrcStart.Text;
                crcInfo.CrcLen = txtCrcLen.Text;
                crcInfo.CrcResultInsertPos = txtCrcResultInsertPos.Text;
                crcInfo.WriteType = Common.AdapterEnum.GetWriteTypes(comboBoxWriteType.Text);

                // Compares against the previous value with AdapterCrc.Equals. A null previous
                // value always counts as changed.
                _isChanged = _crcInfo == null || !_crcInfo.Equals(crcInfo);
                _crcInfo = crcInfo;

                return true;
            }
            catch (Exception ex)
            {
                // On an unexpected error the caller receives the full exception text as the
                // message.
                strErr = ex.ToString();
                Common.LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns only the tooltip here. The other controls are disposed through the
            // form's control tree by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three LimitTextBox fields accept unsigned integers from 0 to 4294967295.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdapterCrcWnd));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.paneBody = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBoxCrcFlag = new CommonCtrl.GroupBoxExBorder();
            this.comboBoxWriteType = new System.Windows.Forms.ComboBox();
            this.lblWriteType = new DevComponents.DotNetBar.LabelX();
            this.txtCrcResultInsertPos = new CommonCtrl.LimitTextBox();
            this.lblCrcResultInsertPos = new DevComponents.DotNetBar.LabelX();
            this.checkBoxCrcFlag = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtCrcLen = new CommonCtrl.LimitTextBox();
            this.lblCrcLen = new DevComponents.DotNetBar.LabelX();
            this.lblCrcStart = new DevComponents.DotNetBar.LabelX();
            this.comboBoxCrcType = new System.Windows.Forms.ComboBox();
            this.lblCrcType = new DevComponents.DotNetBar.LabelX();
            this.txtCrcStart = new CommonCtrl.LimitTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.paneBody.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBoxCrcFlag.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // paneBody
            // 
            this.paneBody.BackColor = System.Drawing.SystemColors.Control;
            this.paneBody.Controls.Add(this.panel2);
            this.paneBody.Controls.Add(this.btnCancel);
            this.paneBody.Controls.Add(this.btnOK);
            this.paneBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneBody.Location = new System.Drawing.Point(10, 10);
            this.paneBody.Margin = new System.Windows.Forms.Padding(0);
            this.paneBody.Name = "paneBody";
            this.paneBody.Size = new System.Drawing.Size(446, 258);
            this.paneBody.TabIndex = 72;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.groupBoxCrcFlag);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(446, 217);
            this.panel2.TabIndex = 57;
            // 
            // groupBoxCrcFlag
            // 
            this.groupBoxCrcFlag.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(147)))), ((int)(((byte)(180)))));
            this.groupBoxCrcFlag.BorderFontColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(65)))), ((int)(((byte)(112)))));
            this.groupBoxCrcFlag.Controls.Add(this.comboBoxWriteType);
            this.groupBoxCrcFlag.Controls.Add(this.lblWriteType);
            this.groupBoxCrcFlag.Controls.Add(this.txtCrcResultInsertPos);
            this.groupBoxCrcFlag.Controls.Add(this.lblCrcResultInsertPos);
            this.groupBoxCrcFlag.Controls.Add(this.checkBoxCrcFlag);
            this.groupBoxCrcFlag.Controls.Add(this.txtCrcLen);
            this.groupBoxCrcFlag.Controls.Add(this.lblCrcLen);
            this.groupBoxCrcFlag.Controls.Add(this.lblCrcStart);
            this.groupBoxCrcFlag.Controls.Add(this.comboBoxCrcType);
            this.groupBoxCrcFlag.Controls.Add(this.lblCrcType);
            this.groupBoxCrcFlag.Controls.Add(this.txtCrcStart);
            this.groupBoxCrcFlag.DefaultBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.groupBoxCrcFlag.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.groupBoxCrcFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.groupBoxCrcFlag.Location = new System.Drawing.Point(13, 8);
            this.groupBoxCrcFlag.Name = "groupBoxCrcFlag";
            this.groupBoxCrcFlag.Size = new System.Drawing.Size(421, 200);
            this.groupBoxCrcFlag.TabIndex = 208;
            this.groupBoxCrcFlag.TabStop = false;
            // 
            // txtCrcResultInsertPos
            // 
            this.txtCrcResultInsertPos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCrcResultInsertPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCrcResultInsertPos.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCrcResultInsertPos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCrcResultInsertPos.Location = new System.Drawing.Point(204, 124);
            this.txtCrcResultInsertPos.Max = 4294967295D;
            this.txtCrcResultInsertPos.MaxLength = 100000;
            this.txtCrcResultInsertPos.Min = 0D;
            this.txtCrcResultInsertPos.Name = "txtCrcResultInsertPos";
            this.txtCrcResultInsertPos.Size = new System.Drawing.Size(183, 23);
            this.txtCrcResultInsertPos.TabIndex = 224;
            this.txtCrcResultInsertPos.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCrcResultInsertPos.TextEncode")));
            this.txtCrcResultInsertPos.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // lblCrcResultInsertPos
            // 
            this.lblCrcResultInsertPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCrcResultInsertPos.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCrcResultInsertPos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCrcResultInsertPos.Location = new System.Drawing.Point(12, 124);
            this.lblCrcResultInsertPos.Name = "lblCrcResultInsertPos";
            this.lblCrcResultInsertPos.Size = new System.Drawing.Size(160, 26);
            this.lblCrcResultInsertPos.TabIndex = 223;
            this.lblCrcResultInsertPos.Text = "校验结果写入位置";
            this.lblCrcResultInsertPos.WordWrap = true;
            // 
            // checkBoxCrcFlag
            // 
            this.checkBoxCrcFlag.AutoSize = true;
            this.checkBoxCrcFlag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCrcFlag.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxCrcFlag.Location = new System.Drawing.Point(12, 0);
            this.checkBoxCrcFlag.Name = "checkBoxCrcFlag";
            this.checkBoxCrcFlag.Size = new System.Drawing.Size(51, 18);
            this.checkBoxCrcFlag.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCrcFlag.TabIndex = 222;
            this.checkBoxCrcFlag.Text = "校验";
            this.checkBoxCrcFlag.CheckValueChanged += new System.EventHandler(this.checkBoxCrcFlag_CheckValueChanged);
            // 
            // txtCrcLen
            // 
            this.txtCrcLen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCrcLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCrcLen.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCrcLen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCrcLen.Location = new System.Drawing.Point(204, 92);
            this.txtCrcLen.Max = 4294967295D;
            this.txtCrcLen.MaxLength = 100000;
            this.txtCrcLen.Min = 0D;
            this.txtCrcLen.Name = "txtCrcLen";
            this.txtCrcLen.Size = new System.Drawing.Size(183, 23);
            this.txtCrcLen.TabIndex = 209;
            this.txtCrcLen.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCrcLen.TextEncode")));
            this.txtCrcLen.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // lblCrcLen
            // 
            this.lblCrcLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCrcLen.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCrcLen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCrcLen.Location = new System.Drawing.Point(12, 91);
            this.lblCrcLen.Name = "lblCrcLen";
            this.lblCrcLen.Size = new System.Drawing.Size(160, 26);
            this.lblCrcLen.TabIndex = 207;
            this.lblCrcLen.Text = "字节长度";
            this.lblCrcLen.WordWrap = true;
            // 
            // lblCrcStart
            // 
            this.lblCrcStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCrcStart.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCrcStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCrcStart.Location = new System.Drawing.Point(12, 58);
            this.lblCrcStart.Name = "lblCrcStart";
            this.lblCrcStart.Size = new System.Drawing.Size(160, 26);
            this.lblCrcStart.TabIndex = 206;
            this.lblCrcStart.Text = "起始字节";
            this.lblCrcStart.WordWrap = true;
            // 
            // comboBoxCrcType
            // 
            this.comboBoxCrcType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxCrcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCrcType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxCrcType.FormattingEnabled = true;
            this.comboBoxCrcType.ItemHeight = 17;
            this.comboBoxCrcType.Location = new System.Drawing.Point(204, 26);
            this.comboBoxCrcType.Name = "comboBoxCrcType";
            this.comboBoxCrcType.Size = new System.Drawing.Size(183, 25);
            this.comboBoxCrcType.TabIndex = 204;
            // 
            // lblCrcType
            // 
            this.lblCrcType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCrcType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCrcType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCrcType.Location = new System.Drawing.Point(12, 25);
            this.lblCrcType.Name = "lblCrcType";
            this.lblCrcType.Size = new System.Drawing.Size(160, 26);
            this.lblCrcType.TabIndex = 205;
            this.lblCrcType.Text = "校验类型";
            this.lblCrcType.WordWrap = true;
            // 
            // txtCrcStart
            // 
            this.txtCrcStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCrcStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCrcStart.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCrcStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCrcStart.Location = new System.Drawing.Point(204, 60);
            this.txtCrcStart.Max = 4294967295D;
            this.txtCrcStart.MaxLength = 100000;
            this.txtCrcStart.Min = 0D;
            this.txtCrcStart.Name = "txtCrcStart";
            this.txtCrcStart.Size = new System.Drawing.Size(183, 23);
            this.txtCrcStart.TabIndex = 208;
            this.txtCrcStart.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCrcStart.TextEncode")));
            this.txtCrcStart.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(264, 223);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 28);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(90, 223);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 28);
            this.btnOK.TabIndex = 55;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblWriteType
            // 
            this.lblWriteType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWriteType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWriteType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWriteType.Location = new System.Drawing.Point(12, 157);
            this.lblWriteType.Name = "lblWriteType";
            this.lblWriteType.Size = new System.Drawing.Size(160, 26);
            this.lblWriteType.TabIndex = 225;
            this.lblWriteType.Text = "写入方式";
            this.lblWriteType.WordWrap = true;
            // 
            // comboBoxWriteType
            // 
            this.comboBoxWriteType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxWriteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWriteType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxWriteType.FormattingEnabled = true;
            this.comboBoxWriteType.ItemHeight = 17;
            this.comboBoxWriteType.Location = new System.Drawing.Point(204, 156);
            this.comboBoxWriteType.Name = "comboBoxWriteType";
            this.comboBoxWriteType.Size = new System.Drawing.Size(183, 25);
            this.comboBoxWriteType.TabIndex = 226;
            // 
            // AdapterCrcWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(466, 278);
            this.Controls.Add(this.paneBody);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdapterCrcWnd";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "校验设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdapterCrcWnd_FormClosing);
            this.Load += new System.EventHandler(this.AdapterCrcWnd_Load);
            this.paneBody.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBoxCrcFlag.ResumeLayout(false);
            this.groupBoxCrcFlag.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
