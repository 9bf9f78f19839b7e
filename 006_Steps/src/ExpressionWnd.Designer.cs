namespace Steps
{
    partial class ExpressionWnd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescribe;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevComponents.DotNetBar.Controls.TextBoxX txtGrobleName;
        private System.Windows.Forms.Button btnComplit;
        private CommonCtrl.DataGridViewNF dataGridViewExpression;
        private DevComponents.DotNetBar.LabelX lblGrobleName;
        private DevComponents.DotNetBar.LabelX lblGrobleSetName;
        private DevComponents.DotNetBar.Controls.TextBoxX txtGrobleSetName;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxExpression;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGroble;
        private DevComponents.DotNetBar.Controls.GroupPanel groupExpressionEdit;
        private System.Windows.Forms.RichTextBox txtBuildResult;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBuildResult;
        private DevComponents.DotNetBar.Controls.GroupPanel groupExpressionType;
        private CommonCtrl.LimitRichTextBox txtExpressionEdit;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewExpression = new CommonCtrl.DataGridViewNF();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescribe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblGrobleName = new DevComponents.DotNetBar.LabelX();
            this.txtGrobleName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxExpression = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGroble = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtGrobleSetName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblGrobleSetName = new DevComponents.DotNetBar.LabelX();
            this.groupExpressionEdit = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtExpressionEdit = new CommonCtrl.LimitRichTextBox();
            this.groupBuildResult = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtBuildResult = new System.Windows.Forms.RichTextBox();
            this.groupExpressionType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnComplit = new System.Windows.Forms.Button();
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExpression)).BeginInit();
            this.groupExpressionEdit.SuspendLayout();
            this.groupBuildResult.SuspendLayout();
            this.groupExpressionType.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewExpression
            // 
            this.dataGridViewExpression.AllowUserToAddRows = false;
            this.dataGridViewExpression.AllowUserToResizeRows = false;
            this.dataGridViewExpression.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewExpression.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExpression.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colType,
            this.colDescribe});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewExpression.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewExpression.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewExpression.Location = new System.Drawing.Point(3, 2);
            this.dataGridViewExpression.Name = "dataGridViewExpression";
            this.dataGridViewExpression.RowHeadersVisible = false;
            this.dataGridViewExpression.RowTemplate.Height = 23;
            this.dataGridViewExpression.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewExpression.Size = new System.Drawing.Size(340, 430);
            this.dataGridViewExpression.TabIndex = 0;
            this.dataGridViewExpression.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewExpression_CellDoubleClick);
            // 
            // colIndex
            // 
            this.colIndex.HeaderText = "序号";
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIndex.Width = 60;
            // 
            // colType
            // 
            this.colType.HeaderText = "变量类型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDescribe
            // 
            this.colDescribe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescribe.HeaderText = "变量描述";
            this.colDescribe.Name = "colDescribe";
            this.colDescribe.ReadOnly = true;
            this.colDescribe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(259, 494);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(400, 494);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblGrobleName
            // 
            this.lblGrobleName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblGrobleName.AutoSize = true;
            // 
            // 
            // 
            this.lblGrobleName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGrobleName.Location = new System.Drawing.Point(377, 36);
            this.lblGrobleName.Name = "lblGrobleName";
            this.lblGrobleName.Size = new System.Drawing.Size(124, 18);
            this.lblGrobleName.TabIndex = 4;
            this.lblGrobleName.Text = "全局变量名(UserN)：";
            // 
            // txtGrobleName
            // 
            this.txtGrobleName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.txtGrobleName.Border.Class = "TextBoxBorder";
            this.txtGrobleName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtGrobleName.Location = new System.Drawing.Point(501, 33);
            this.txtGrobleName.Name = "txtGrobleName";
            this.txtGrobleName.PreventEnterBeep = true;
            this.txtGrobleName.Size = new System.Drawing.Size(185, 21);
            this.txtGrobleName.TabIndex = 5;
            this.txtGrobleName.Enter += new System.EventHandler(this.textBoxX1_Enter);
            // 
            // checkBoxExpression
            // 
            this.checkBoxExpression.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxExpression.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxExpression.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxExpression.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxExpression.Location = new System.Drawing.Point(400, 69);
            this.checkBoxExpression.Name = "checkBoxExpression";
            this.checkBoxExpression.Size = new System.Drawing.Size(88, 18);
            this.checkBoxExpression.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxExpression.TabIndex = 6;
            this.checkBoxExpression.Text = "表达式类型";
            this.checkBoxExpression.CheckedChanged += new System.EventHandler(this.checkBoxExpression_CheckedChanged);
            // 
            // checkBoxGroble
            // 
            this.checkBoxGroble.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxGroble.AutoSize = true;
            // 
            // 
            // 
            this.checkBoxGroble.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxGroble.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxGroble.Checked = true;
            this.checkBoxGroble.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGroble.CheckValue = "Y";
            this.checkBoxGroble.Location = new System.Drawing.Point(531, 69);
            this.checkBoxGroble.Name = "checkBoxGroble";
            this.checkBoxGroble.Size = new System.Drawing.Size(101, 18);
            this.checkBoxGroble.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxGroble.TabIndex = 7;
            this.checkBoxGroble.Text = "全局变量类型";
            // 
            // txtGrobleSetName
            // 
            this.txtGrobleSetName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.txtGrobleSetName.Border.Class = "TextBoxBorder";
            this.txtGrobleSetName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtGrobleSetName.Location = new System.Drawing.Point(501, 105);
            this.txtGrobleSetName.MaxLength = 29;
            this.txtGrobleSetName.Name = "txtGrobleSetName";
            this.txtGrobleSetName.PreventEnterBeep = true;
            this.txtGrobleSetName.Size = new System.Drawing.Size(185, 21);
            this.txtGrobleSetName.TabIndex = 8;
            this.txtGrobleSetName.Enter += new System.EventHandler(this.textBoxX1_Enter);
            // 
            // lblGrobleSetName
            // 
            this.lblGrobleSetName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.lblGrobleSetName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGrobleSetName.Location = new System.Drawing.Point(381, 97);
            this.lblGrobleSetName.Name = "lblGrobleSetName";
            this.lblGrobleSetName.Size = new System.Drawing.Size(120, 38);
            this.lblGrobleSetName.TabIndex = 9;
            this.lblGrobleSetName.Text = "被设置全局变量名：";
            this.lblGrobleSetName.WordWrap = true;
            // 
            // groupExpressionEdit
            // 
            this.groupExpressionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupExpressionEdit.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupExpressionEdit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupExpressionEdit.Controls.Add(this.txtExpressionEdit);
            this.groupExpressionEdit.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupExpressionEdit.DrawTitleBox = false;
            this.groupExpressionEdit.Location = new System.Drawing.Point(377, 152);
            this.groupExpressionEdit.Name = "groupExpressionEdit";
            this.groupExpressionEdit.Size = new System.Drawing.Size(309, 181);
            // 
            // 
            // 
            this.groupExpressionEdit.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupExpressionEdit.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupExpressionEdit.Style.BackColorGradientAngle = 90;
            this.groupExpressionEdit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionEdit.Style.BorderBottomWidth = 1;
            this.groupExpressionEdit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupExpressionEdit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionEdit.Style.BorderLeftWidth = 1;
            this.groupExpressionEdit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionEdit.Style.BorderRightWidth = 1;
            this.groupExpressionEdit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionEdit.Style.BorderTopWidth = 1;
            this.groupExpressionEdit.Style.CornerDiameter = 4;
            this.groupExpressionEdit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupExpressionEdit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupExpressionEdit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupExpressionEdit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupExpressionEdit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupExpressionEdit.TabIndex = 10;
            this.groupExpressionEdit.Text = "表达式编辑";
            // 
            // txtExpressionEdit
            // 
            this.txtExpressionEdit.BackColor = System.Drawing.Color.White;
            this.txtExpressionEdit.Location = new System.Drawing.Point(3, 1);
            this.txtExpressionEdit.MaxLength = 99;
            this.txtExpressionEdit.Name = "txtExpressionEdit";
            this.txtExpressionEdit.Size = new System.Drawing.Size(297, 153);
            this.txtExpressionEdit.TabIndex = 0;
            this.txtExpressionEdit.Text = "";
            this.txtExpressionEdit.Enter += new System.EventHandler(this.textBoxX1_Enter);
            // 
            // groupBuildResult
            // 
            this.groupBuildResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBuildResult.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBuildResult.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBuildResult.Controls.Add(this.txtBuildResult);
            this.groupBuildResult.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupBuildResult.DrawTitleBox = false;
            this.groupBuildResult.Location = new System.Drawing.Point(377, 339);
            this.groupBuildResult.Name = "groupBuildResult";
            this.groupBuildResult.Size = new System.Drawing.Size(309, 133);
            // 
            // 
            // 
            this.groupBuildResult.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupBuildResult.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupBuildResult.Style.BackColorGradientAngle = 90;
            this.groupBuildResult.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBuildResult.Style.BorderBottomWidth = 1;
            this.groupBuildResult.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBuildResult.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBuildResult.Style.BorderLeftWidth = 1;
            this.groupBuildResult.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBuildResult.Style.BorderRightWidth = 1;
            this.groupBuildResult.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBuildResult.Style.BorderTopWidth = 1;
            this.groupBuildResult.Style.CornerDiameter = 4;
            this.groupBuildResult.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBuildResult.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBuildResult.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBuildResult.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBuildResult.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBuildResult.TabIndex = 11;
            this.groupBuildResult.Text = "编译结果";
            // 
            // txtBuildResult
            // 
            this.txtBuildResult.Location = new System.Drawing.Point(3, 3);
            this.txtBuildResult.Name = "txtBuildResult";
            this.txtBuildResult.ReadOnly = true;
            this.txtBuildResult.Size = new System.Drawing.Size(297, 103);
            this.txtBuildResult.TabIndex = 0;
            this.txtBuildResult.Text = "";
            this.txtBuildResult.Enter += new System.EventHandler(this.textBoxX1_Enter);
            // 
            // groupExpressionType
            // 
            this.groupExpressionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupExpressionType.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupExpressionType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupExpressionType.Controls.Add(this.dataGridViewExpression);
            this.groupExpressionType.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupExpressionType.DrawTitleBox = false;
            this.groupExpressionType.Location = new System.Drawing.Point(12, 12);
            this.groupExpressionType.Name = "groupExpressionType";
            this.groupExpressionType.Size = new System.Drawing.Size(352, 460);
            // 
            // 
            // 
            this.groupExpressionType.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupExpressionType.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupExpressionType.Style.BackColorGradientAngle = 90;
            this.groupExpressionType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionType.Style.BorderBottomWidth = 1;
            this.groupExpressionType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupExpressionType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionType.Style.BorderLeftWidth = 1;
            this.groupExpressionType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionType.Style.BorderRightWidth = 1;
            this.groupExpressionType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupExpressionType.Style.BorderTopWidth = 1;
            this.groupExpressionType.Style.CornerDiameter = 4;
            this.groupExpressionType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupExpressionType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupExpressionType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupExpressionType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupExpressionType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupExpressionType.TabIndex = 12;
            this.groupExpressionType.Text = "设置焦点，双击选择全局变量";
            // 
            // btnComplit
            // 
            this.btnComplit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnComplit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnComplit.Location = new System.Drawing.Point(605, 494);
            this.btnComplit.Name = "btnComplit";
            this.btnComplit.Size = new System.Drawing.Size(75, 23);
            this.btnComplit.TabIndex = 13;
            this.btnComplit.Text = "编译";
            this.btnComplit.Click += new System.EventHandler(this.btnComplit_Click);
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this;
            // 
            // ExpressionWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(707, 531);
            this.Controls.Add(this.btnComplit);
            this.Controls.Add(this.groupExpressionType);
            this.Controls.Add(this.groupBuildResult);
            this.Controls.Add(this.groupExpressionEdit);
            this.Controls.Add(this.lblGrobleSetName);
            this.Controls.Add(this.txtGrobleSetName);
            this.Controls.Add(this.checkBoxGroble);
            this.Controls.Add(this.checkBoxExpression);
            this.Controls.Add(this.txtGrobleName);
            this.Controls.Add(this.lblGrobleName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpressionWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置";
            this.Load += new System.EventHandler(this.ExpressionWnd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExpression)).EndInit();
            this.groupExpressionEdit.ResumeLayout(false);
            this.groupBuildResult.ResumeLayout(false);
            this.groupExpressionType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
