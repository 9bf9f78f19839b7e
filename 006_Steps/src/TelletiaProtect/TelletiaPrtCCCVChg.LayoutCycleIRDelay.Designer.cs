namespace Steps.TelletiaProtect
{
    public partial class TelletiaPrtCCCVChg : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCCCVChg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupTempWorkRise.Style.BorderLeftWidth = 1;
            this.groupTempWorkRise.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTempWorkRise.Style.BorderRightWidth = 1;
            this.groupTempWorkRise.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupTempWorkRise.Style.BorderTopWidth = 1;
            this.groupTempWorkRise.Style.CornerDiameter = 4;
            this.groupTempWorkRise.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupTempWorkRise.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupTempWorkRise.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupTempWorkRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupTempWorkRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupTempWorkRise.TabIndex = 49;
            this.groupTempWorkRise.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // lblTempRise
            // 
            this.lblTempRise.AntiAlias = false;
            this.lblTempRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempRise.Location = new System.Drawing.Point(10, 16);
            this.lblTempRise.Name = "lblTempRise";
            this.lblTempRise.Size = new System.Drawing.Size(144, 18);
            this.lblTempRise.TabIndex = 23;
            this.lblTempRise.Text = "温度突升 >= ";
            // 
            // lblTempRiseUnit
            // 
            this.lblTempRiseUnit.AutoSize = true;
            this.lblTempRiseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTempRiseUnit.Location = new System.Drawing.Point(243, 16);
            this.lblTempRiseUnit.Name = "lblTempRiseUnit";
            this.lblTempRiseUnit.Size = new System.Drawing.Size(19, 16);
            this.lblTempRiseUnit.TabIndex = 17;
            this.lblTempRiseUnit.Text = "℃";
            // 
            // txtTempRise
            // 
            this.txtTempRise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtTempRise.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTempRise.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtTempRise.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtTempRise.Location = new System.Drawing.Point(161, 12);
            this.txtTempRise.MaxLength = 7;
            this.txtTempRise.Name = "txtTempRise";
            this.txtTempRise.Size = new System.Drawing.Size(70, 23);
            this.txtTempRise.TabIndex = 10;
            this.txtTempRise.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtTempRise.TextEncode")));
            this.txtTempRise.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // labCycleIR
            // 
            this.labCycleIR.AutoSize = true;
            this.labCycleIR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleIR.Location = new System.Drawing.Point(23, 4);
            this.labCycleIR.Name = "labCycleIR";
            this.labCycleIR.Size = new System.Drawing.Size(56, 18);
            this.labCycleIR.TabIndex = 75;
            this.labCycleIR.Text = "回路阻抗";
            // 
            // groupPanelCycleIR
            // 
            this.groupPanelCycleIR.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCycleIR.Controls.Add(this.dataGridViewCycleIR);
            this.groupPanelCycleIR.Controls.Add(this.lblDiffCurrUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtDiffCurr);
            this.groupPanelCycleIR.Controls.Add(this.lblDiffCurr);
            this.groupPanelCycleIR.Controls.Add(this.labAuxDiffVoltUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblMainAuxDiffVoltUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtMainAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.lblMainAuxDiffVolt);
            this.groupPanelCycleIR.Controls.Add(this.labCycleIRUnit);
            this.groupPanelCycleIR.Controls.Add(this.txtCycleIR);
            this.groupPanelCycleIR.Controls.Add(this.lblCycleIRValue);
            this.groupPanelCycleIR.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCycleIR.DrawTitleBox = false;
            this.groupPanelCycleIR.Location = new System.Drawing.Point(9, 11);
            this.groupPanelCycleIR.Name = "groupPanelCycleIR";
            this.groupPanelCycleIR.Size = new System.Drawing.Size(649, 158);
            this.groupPanelCycleIR.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanelCycleIR.Style.BackColorGradientAngle = 90;
            this.groupPanelCycleIR.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderBottomWidth = 1;
            this.groupPanelCycleIR.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelCycleIR.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderLeftWidth = 1;
            this.groupPanelCycleIR.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderRightWidth = 1;
            this.groupPanelCycleIR.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCycleIR.Style.BorderTopWidth = 1;
            this.groupPanelCycleIR.Style.CornerDiameter = 4;
            this.groupPanelCycleIR.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelCycleIR.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelCycleIR.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelCycleIR.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCycleIR.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCycleIR.TabIndex = 74;
            // 
            // dataGridViewCycleIR
            // 
            this.dataGridViewCycleIR.AllowUserToAddRows = false;
            this.dataGridViewCycleIR.AllowUserToDeleteRows = false;
            this.dataGridViewCycleIR.AllowUserToResizeRows = false;
            this.dataGridViewCycleIR.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewCycleIR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCycleIR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurrL,
            this.colCurrH,
            this.colIR});
            this.dataGridViewCycleIR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewCycleIR.Location = new System.Drawing.Point(305, 4);
            this.dataGridViewCycleIR.Name = "dataGridViewCycleIR";
            this.dataGridViewCycleIR.RowHeadersVisible = false;
            this.dataGridViewCycleIR.RowTemplate.Height = 23;
            this.dataGridViewCycleIR.Size = new System.Drawing.Size(331, 145);
            this.dataGridViewCycleIR.TabIndex = 54;
            // 
            // colCurrL
            // 
            this.colCurrL.HeaderText = "电流下限";
            this.colCurrL.Name = "colCurrL";
            this.colCurrL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrL.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // colCurrH
            // 
            this.colCurrH.HeaderText = "电流上限";
            this.colCurrH.Name = "colCurrH";
            this.colCurrH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCurrH.TextInputType = CommonCtrl.LimitTextBox.InputType.Int;
            // 
            // colIR
            // 
            this.colIR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colIR.HeaderText = "阻抗值";
            this.colIR.Name = "colIR";
            this.colIR.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurrUnit
            // 
            this.lblDiffCurrUnit.AutoSize = true;
            this.lblDiffCurrUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurrUnit.Location = new System.Drawing.Point(245, 102);
            this.lblDiffCurrUnit.Name = "lblDiffCurrUnit";
            this.lblDiffCurrUnit.Size = new System.Drawing.Size(19, 16);
            this.lblDiffCurrUnit.TabIndex = 36;
            this.lblDiffCurrUnit.Text = "mA";
            // 
            // txtDiffCurr
            // 
            this.txtDiffCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDiffCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiffCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDiffCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDiffCurr.Location = new System.Drawing.Point(167, 98);
            this.txtDiffCurr.MaxLength = 7;
            this.txtDiffCurr.Name = "txtDiffCurr";
            this.txtDiffCurr.Size = new System.Drawing.Size(70, 23);
            this.txtDiffCurr.TabIndex = 35;
            this.txtDiffCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDiffCurr.TextEncode")));
            this.txtDiffCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurr
            // 
            this.lblDiffCurr.AutoSize = true;
            this.lblDiffCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurr.Location = new System.Drawing.Point(20, 101);
            this.lblDiffCurr.Name = "lblDiffCurr";
            this.lblDiffCurr.Size = new System.Drawing.Size(44, 18);
            this.lblDiffCurr.TabIndex = 37;
            this.lblDiffCurr.Text = "电流差";
            // 
            // labAuxDiffVoltUnit
            // 
            this.labAuxDiffVoltUnit.AutoSize = true;
            this.labAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labAuxDiffVoltUnit.Location = new System.Drawing.Point(245, 43);
            this.labAuxDiffVoltUnit.Name = "labAuxDiffVoltUnit";
            this.labAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.labAuxDiffVoltUnit.TabIndex = 30;
            this.labAuxDiffVoltUnit.Text = "mV";
            // 
            // txtAuxDiffVolt
            // 
            this.txtAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtAuxDiffVolt.Location = new System.Drawing.Point(167, 40);
            this.txtAuxDiffVolt.MaxLength = 7;
            this.txtAuxDiffVolt.Name = "txtAuxDiffVolt";
            this.txtAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtAuxDiffVolt.TabIndex = 29;
            this.txtAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAuxDiffVolt.TextEncode")));
            this.txtAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblAuxDiffVolt
            // 
            this.lblAuxDiffVolt.AutoSize = true;
            this.lblAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAuxDiffVolt.Location = new System.Drawing.Point(20, 43);
            this.lblAuxDiffVolt.Name = "lblAuxDiffVolt";
            this.lblAuxDiffVolt.Size = new System.Drawing.Size(68, 18);
            this.lblAuxDiffVolt.TabIndex = 31;
            this.lblAuxDiffVolt.Text = "辅助电压差";
            // 
            // lblMainAuxDiffVoltUnit
            // 
            this.lblMainAuxDiffVoltUnit.AutoSize = true;
            this.lblMainAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVoltUnit.Location = new System.Drawing.Point(245, 72);
            this.lblMainAuxDiffVoltUnit.Name = "lblMainAuxDiffVoltUnit";
            this.lblMainAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.lblMainAuxDiffVoltUnit.TabIndex = 27;
            this.lblMainAuxDiffVoltUnit.Text = "mV";
            // 
            // txtMainAuxDiffVolt
            // 
            this.txtMainAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMainAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMainAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMainAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMainAuxDiffVolt.Location = new System.Drawing.Point(167, 69);
            this.txtMainAuxDiffVolt.MaxLength = 7;
            this.txtMainAuxDiffVolt.Name = "txtMainAuxDiffVolt";
            this.txtMainAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtMainAuxDiffVolt.TabIndex = 26;
            this.txtMainAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMainAuxDiffVolt.TextEncode")));
            this.txtMainAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblMainAuxDiffVolt
            // 
            this.lblMainAuxDiffVolt.AutoSize = true;
            this.lblMainAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVolt.Location = new System.Drawing.Point(20, 72);
            this.lblMainAuxDiffVolt.Name = "lblMainAuxDiffVolt";
            this.lblMainAuxDiffVolt.Size = new System.Drawing.Size(44, 18);
            this.lblMainAuxDiffVolt.TabIndex = 28;
            this.lblMainAuxDiffVolt.Text = "主辅差";
            // 
            // labCycleIRUnit
            // 
            this.labCycleIRUnit.AutoSize = true;
            this.labCycleIRUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleIRUnit.Location = new System.Drawing.Point(245, 16);
            this.labCycleIRUnit.Name = "labCycleIRUnit";
            this.labCycleIRUnit.Size = new System.Drawing.Size(25, 16);
            this.labCycleIRUnit.TabIndex = 17;
            this.labCycleIRUnit.Text = "mΩ";
            // 
            // txtCycleIR
            // 
            this.txtCycleIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCycleIR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCycleIR.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCycleIR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCycleIR.Location = new System.Drawing.Point(167, 12);
            this.txtCycleIR.MaxLength = 7;
            this.txtCycleIR.Name = "txtCycleIR";
            this.txtCycleIR.Size = new System.Drawing.Size(70, 23);
            this.txtCycleIR.TabIndex = 1;
            this.txtCycleIR.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIR.TextEncode")));
            this.txtCycleIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCycleIRValue
            // 
            this.lblCycleIRValue.AutoSize = true;
            this.lblCycleIRValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycleIRValue.Location = new System.Drawing.Point(20, 15);
            this.lblCycleIRValue.Name = "lblCycleIRValue";
            this.lblCycleIRValue.Size = new System.Drawing.Size(44, 18);
            this.lblCycleIRValue.TabIndex = 25;
            this.lblCycleIRValue.Text = "阻抗值";
            // 
            // lblDelayProtection
            // 
            this.lblDelayProtection.AutoSize = true;
            this.lblDelayProtection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDelayProtection.Location = new System.Drawing.Point(23, 4);
            this.lblDelayProtection.Name = "lblDelayProtection";
            this.lblDelayProtection.Size = new System.Drawing.Size(56, 18);
            this.lblDelayProtection.TabIndex = 73;
            this.lblDelayProtection.Text = "延时保护";
            // 
            // grpDelayProtection
            // 
            this.grpDelayProtection.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpDelayProtection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpDelayProtection.Controls.Add(this.lbldelayMainAuxL);
            this.grpDelayProtection.Controls.Add(this.txtdelayMainAux);
            this.grpDelayProtection.Controls.Add(this.lbldelayMainAux);
            this.grpDelayProtection.Controls.Add(this.checkBoxFirstStepEnable);
            this.grpDelayProtection.Controls.Add(this.lbldelayStepL);
            this.grpDelayProtection.Controls.Add(this.txtdelayStep);
            this.grpDelayProtection.Controls.Add(this.lbldelayStep);
            this.grpDelayProtection.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpDelayProtection.DrawTitleBox = false;
            this.grpDelayProtection.Location = new System.Drawing.Point(9, 11);
            this.grpDelayProtection.Name = "grpDelayProtection";
            this.grpDelayProtection.Size = new System.Drawing.Size(649, 64);
            this.grpDelayProtection.Style.BackColor = System.Drawing.SystemColors.Control;
            this.grpDelayProtection.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.grpDelayProtection.Style.BackColorGradientAngle = 90;
            this.grpDelayProtection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderBottomWidth = 1;
            this.grpDelayProtection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpDelayProtection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderLeftWidth = 1;
            this.grpDelayProtection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderRightWidth = 1;
            this.grpDelayProtection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDelayProtection.Style.BorderTopWidth = 1;
            this.grpDelayProtection.Style.CornerDiameter = 4;
            this.grpDelayProtection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpDelayProtection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpDelayProtection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpDelayProtection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDelayProtection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDelayProtection.TabIndex = 72;
            // 
            // lbldelayMainAuxL
            // 
            this.lbldelayMainAuxL.AutoSize = true;
            this.lbldelayMainAuxL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayMainAuxL.Location = new System.Drawing.Point(546, 30);
            this.lbldelayMainAuxL.Name = "lbldelayMainAuxL";
            this.lbldelayMainAuxL.Size = new System.Drawing.Size(19, 16);
            this.lbldelayMainAuxL.TabIndex = 27;
            this.lbldelayMainAuxL.Text = "ms";
            // 
            // txtdelayMainAux
            // 
            this.txtdelayMainAux.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtdelayMainAux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdelayMainAux.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtdelayMainAux.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtdelayMainAux.Location = new System.Drawing.Point(465, 28);
            this.txtdelayMainAux.MaxLength = 7;
            this.txtdelayMainAux.Name = "txtdelayMainAux";
            this.txtdelayMainAux.Size = new System.Drawing.Size(70, 23);
            this.txtdelayMainAux.TabIndex = 26;
            this.txtdelayMainAux.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdelayMainAux.TextEncode")));
            this.txtdelayMainAux.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldelayMainAux
            // 
            this.lbldelayMainAux.AutoSize = true;
            this.lbldelayMainAux.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayMainAux.Location = new System.Drawing.Point(332, 30);
            this.lbldelayMainAux.Name = "lbldelayMainAux";
            this.lbldelayMainAux.Size = new System.Drawing.Size(56, 18);
            this.lbldelayMainAux.TabIndex = 28;
            this.lbldelayMainAux.Text = "主辅延时";
            // 
            // checkBoxFirstStepEnable
            // 
            this.checkBoxFirstStepEnable.AutoSize = true;
            this.checkBoxFirstStepEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxFirstStepEnable.Location = new System.Drawing.Point(18, 9);
            this.checkBoxFirstStepEnable.Name = "checkBoxFirstStepEnable";
            this.checkBoxFirstStepEnable.Size = new System.Drawing.Size(138, 18);
            this.checkBoxFirstStepEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxFirstStepEnable.TabIndex = 18;
            this.checkBoxFirstStepEnable.Text = "首工步时该参数有效";
            // 
            // lbldelayStepL
            // 
            this.lbldelayStepL.AutoSize = true;
            this.lbldelayStepL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayStepL.Location = new System.Drawing.Point(245, 33);
            this.lbldelayStepL.Name = "lbldelayStepL";
            this.lbldelayStepL.Size = new System.Drawing.Size(19, 16);
            this.lbldelayStepL.TabIndex = 17;
            this.lbldelayStepL.Text = "ms";
            // 
            // txtdelayStep
            // 
            this.txtdelayStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtdelayStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdelayStep.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtdelayStep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtdelayStep.Location = new System.Drawing.Point(167, 30);
            this.txtdelayStep.MaxLength = 7;
            this.txtdelayStep.Name = "txtdelayStep";
            this.txtdelayStep.Size = new System.Drawing.Size(70, 23);
            this.txtdelayStep.TabIndex = 1;
            this.txtdelayStep.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtdelayStep.TextEncode")));
            this.txtdelayStep.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lbldelayStep
            // 
            this.lbldelayStep.AutoSize = true;
            this.lbldelayStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbldelayStep.Location = new System.Drawing.Point(18, 33);
            this.lbldelayStep.Name = "lbldelayStep";
            this.lbldelayStep.Size = new System.Drawing.Size(56, 18);
            this.lbldelayStep.TabIndex = 25;
            this.lbldelayStep.Text = "工步延时";
            // 
            // lblCurrSave
            // 
            this.lblCurrSave.AutoSize = true;
            this.lblCurrSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrSave.Location = new System.Drawing.Point(23, 4);
            this.lblCurrSave.Name = "lblCurrSave";
            this.lblCurrSave.Size = new System.Drawing.Size(278, 18);
            this.lblCurrSave.TabIndex = 71;
            this.lblCurrSave.Text = "异常电流保护(所有通道进入保护状态并执行断电)";
            // 
            // groupPanelCurrSafe
            // 
            this.groupPanelCurrSafe.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelCurrSafe.Controls.Add(this.checkBoxCurrSave);
            this.groupPanelCurrSafe.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelCurrSafe.DrawTitleBox = false;
            this.groupPanelCurrSafe.Location = new System.Drawing.Point(9, 11);
            this.groupPanelCurrSafe.Name = "groupPanelCurrSafe";
            this.groupPanelCurrSafe.Size = new System.Drawing.Size(649, 44);
            this.groupPanelCurrSafe.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanelCurrSafe.Style.BackColorGradientAngle = 90;
            this.groupPanelCurrSafe.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderBottomWidth = 1;
            this.groupPanelCurrSafe.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelCurrSafe.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderLeftWidth = 1;
            this.groupPanelCurrSafe.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderRightWidth = 1;
            this.groupPanelCurrSafe.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelCurrSafe.Style.BorderTopWidth = 1;
            this.groupPanelCurrSafe.Style.CornerDiameter = 4;
            this.groupPanelCurrSafe.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelCurrSafe.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelCurrSafe.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelCurrSafe.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCurrSafe.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelCurrSafe.TabIndex = 70;
            // 
            // checkBoxCurrSave
            // 
            this.checkBoxCurrSave.AutoSize = true;
            this.checkBoxCurrSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCurrSave.Location = new System.Drawing.Point(21, 12);
            this.checkBoxCurrSave.Name = "checkBoxCurrSave";
            this.checkBoxCurrSave.Size = new System.Drawing.Size(101, 18);
            this.checkBoxCurrSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCurrSave.TabIndex = 21;
            this.checkBoxCurrSave.Text = "电流为负数时";
            // 
            // lblCVChgCurrPrt
            // 
            this.lblCVChgCurrPrt.AutoSize = true;
            this.lblCVChgCurrPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrPrt.Location = new System.Drawing.Point(23, 4);
            this.lblCVChgCurrPrt.Name = "lblCVChgCurrPrt";
            this.lblCVChgCurrPrt.Size = new System.Drawing.Size(56, 18);
            this.lblCVChgCurrPrt.TabIndex = 48;
            this.lblCVChgCurrPrt.Text = "电流突升";
            // 
            // groupCVChgCurrPrt
            // 
            this.groupCVChgCurrPrt.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrPrt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCVChgCurrPrt.Controls.Add(this.lblCVChgCurrAbs);
            this.groupCVChgCurrPrt.Controls.Add(this.lblCVChgUnitCurrAbs);
            this.groupCVChgCurrPrt.Controls.Add(this.txtCVChgCurrAbs);
            this.groupCVChgCurrPrt.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCVChgCurrPrt.DrawTitleBox = false;
            this.groupCVChgCurrPrt.Location = new System.Drawing.Point(9, 11);
            this.groupCVChgCurrPrt.Name = "groupCVChgCurrPrt";
            this.groupCVChgCurrPrt.Size = new System.Drawing.Size(649, 45);
            this.groupCVChgCurrPrt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrPrt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCVChgCurrPrt.Style.BackColorGradientAngle = 90;
            this.groupCVChgCurrPrt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderBottomWidth = 1;
            this.groupCVChgCurrPrt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCVChgCurrPrt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderLeftWidth = 1;
            this.groupCVChgCurrPrt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderRightWidth = 1;
            this.groupCVChgCurrPrt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCVChgCurrPrt.Style.BorderTopWidth = 1;
            this.groupCVChgCurrPrt.Style.CornerDiameter = 4;
            this.groupCVChgCurrPrt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCVChgCurrPrt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCVChgCurrPrt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCVChgCurrPrt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCVChgCurrPrt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCVChgCurrPrt.TabIndex = 45;
            this.groupCVChgCurrPrt.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // lblCVChgCurrAbs
            // 
            this.lblCVChgCurrAbs.AntiAlias = false;
            this.lblCVChgCurrAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgCurrAbs.Location = new System.Drawing.Point(10, 10);
            this.lblCVChgCurrAbs.Name = "lblCVChgCurrAbs";
            this.lblCVChgCurrAbs.Size = new System.Drawing.Size(145, 18);
            this.lblCVChgCurrAbs.TabIndex = 24;
            this.lblCVChgCurrAbs.Text = "绝对值 >= ";
            // 
            // lblCVChgUnitCurrAbs
            // 
            this.lblCVChgUnitCurrAbs.AutoSize = true;
            this.lblCVChgUnitCurrAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCVChgUnitCurrAbs.Location = new System.Drawing.Point(243, 12);
            this.lblCVChgUnitCurrAbs.Name = "lblCVChgUnitCurrAbs";
            this.lblCVChgUnitCurrAbs.Size = new System.Drawing.Size(19, 16);
            this.lblCVChgUnitCurrAbs.TabIndex = 17;
            this.lblCVChgUnitCurrAbs.Text = "mA";
            // 
            // txtCVChgCurrAbs
            // 
            this.txtCVChgCurrAbs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCVChgCurrAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCVChgCurrAbs.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCVChgCurrAbs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCVChgCurrAbs.Location = new System.Drawing.Point(161, 7);
            this.txtCVChgCurrAbs.MaxLength = 7;
            this.txtCVChgCurrAbs.Name = "txtCVChgCurrAbs";
            this.txtCVChgCurrAbs.Size = new System.Drawing.Size(70, 23);
            this.txtCVChgCurrAbs.TabIndex = 4;
            this.txtCVChgCurrAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCVChgCurrAbs.TextEncode")));
            this.txtCVChgCurrAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCCChgCurr
            // 
            this.lblCCChgCurr.AutoSize = true;
            this.lblCCChgCurr.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgCurr.Location = new System.Drawing.Point(23, 4);
            this.lblCCChgCurr.Name = "lblCCChgCurr";
            this.lblCCChgCurr.Size = new System.Drawing.Size(81, 18);
            this.lblCCChgCurr.TabIndex = 68;
            this.lblCCChgCurr.Text = "电流超差保护";
            // 
            // lblCCChgVoltPrt
            // 
            this.lblCCChgVoltPrt.AutoSize = true;
            this.lblCCChgVoltPrt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltPrt.Location = new System.Drawing.Point(21, 4);
            this.lblCCChgVoltPrt.Name = "lblCCChgVoltPrt";
            this.lblCCChgVoltPrt.Size = new System.Drawing.Size(81, 18);
            this.lblCCChgVoltPrt.TabIndex = 62;
            this.lblCCChgVoltPrt.Text = "电压突降(V4)";
            // 
            // lblCCChgVoltWave
            // 
            this.lblCCChgVoltWave.AutoSize = true;
            this.lblCCChgVoltWave.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgVoltWave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltWave.Location = new System.Drawing.Point(23, 60);
            this.lblCCChgVoltWave.Name = "lblCCChgVoltWave";
            this.lblCCChgVoltWave.Size = new System.Drawing.Size(118, 18);
            this.lblCCChgVoltWave.TabIndex = 61;
            this.lblCCChgVoltWave.Text = "电压下降异常点(V3)";
            // 
            // groupCCChgVoltPrt
            // 
            this.groupCCChgVoltPrt.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVoltPrt.Controls.Add(this.lblCCChgVoltPrtAbs);
            this.groupCCChgVoltPrt.Controls.Add(this.lblCCChgUnitVolt);
            this.groupCCChgVoltPrt.Controls.Add(this.txtCCChgVoltPrt);
            this.groupCCChgVoltPrt.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVoltPrt.DrawTitleBox = false;
            this.groupCCChgVoltPrt.Location = new System.Drawing.Point(9, 9);
            this.groupCCChgVoltPrt.Name = "groupCCChgVoltPrt";
            this.groupCCChgVoltPrt.Size = new System.Drawing.Size(649, 45);
            this.groupCCChgVoltPrt.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrt.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltPrt.Style.BackColorGradientAngle = 90;
            this.groupCCChgVoltPrt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderBottomWidth = 1;
            this.groupCCChgVoltPrt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgVoltPrt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderLeftWidth = 1;
            this.groupCCChgVoltPrt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderRightWidth = 1;
            this.groupCCChgVoltPrt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltPrt.Style.BorderTopWidth = 1;
            this.groupCCChgVoltPrt.Style.CornerDiameter = 4;
            this.groupCCChgVoltPrt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgVoltPrt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgVoltPrt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgVoltPrt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltPrt.TabIndex = 57;
            this.groupCCChgVoltPrt.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // lblCCChgVoltPrtAbs
            // 
            this.lblCCChgVoltPrtAbs.AntiAlias = false;
            this.lblCCChgVoltPrtAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltPrtAbs.Location = new System.Drawing.Point(11, 14);
            this.lblCCChgVoltPrtAbs.Name = "lblCCChgVoltPrtAbs";
            this.lblCCChgVoltPrtAbs.Size = new System.Drawing.Size(144, 18);
            this.lblCCChgVoltPrtAbs.TabIndex = 23;
            this.lblCCChgVoltPrtAbs.Text = "绝对值 >= ";
            // 
            // lblCCChgUnitVolt
            // 
            this.lblCCChgUnitVolt.AutoSize = true;
            this.lblCCChgUnitVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitVolt.Location = new System.Drawing.Point(243, 15);
            this.lblCCChgUnitVolt.Name = "lblCCChgUnitVolt";
            this.lblCCChgUnitVolt.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitVolt.TabIndex = 17;
            this.lblCCChgUnitVolt.Text = "mV";
            // 
            // txtCCChgVoltPrt
            // 
            this.txtCCChgVoltPrt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCCChgVoltPrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgVoltPrt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgVoltPrt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCCChgVoltPrt.Location = new System.Drawing.Point(161, 12);
            this.txtCCChgVoltPrt.MaxLength = 7;
            this.txtCCChgVoltPrt.Name = "txtCCChgVoltPrt";
            this.txtCCChgVoltPrt.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgVoltPrt.TabIndex = 10;
            this.txtCCChgVoltPrt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgVoltPrt.TextEncode")));
            this.txtCCChgVoltPrt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // groupCCChgVoltWave
            // 
            this.groupCCChgVoltWave.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltWave.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVoltWave.Controls.Add(this.dataGridViewCCChgVoltWave);
            this.groupCCChgVoltWave.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVoltWave.DrawTitleBox = false;
            this.groupCCChgVoltWave.Location = new System.Drawing.Point(9, 68);
            this.groupCCChgVoltWave.Name = "groupCCChgVoltWave";
            this.groupCCChgVoltWave.Size = new System.Drawing.Size(649, 117);
            this.groupCCChgVoltWave.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltWave.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltWave.Style.BackColorGradientAngle = 90;
            this.groupCCChgVoltWave.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltWave.Style.BorderBottomWidth = 1;
            this.groupCCChgVoltWave.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgVoltWave.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltWave.Style.BorderLeftWidth = 1;
            this.groupCCChgVoltWave.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltWave.Style.BorderRightWidth = 1;
            this.groupCCChgVoltWave.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltWave.Style.BorderTopWidth = 1;
            this.groupCCChgVoltWave.Style.CornerDiameter = 4;
            this.groupCCChgVoltWave.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgVoltWave.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgVoltWave.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgVoltWave.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltWave.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltWave.TabIndex = 56;
            this.groupCCChgVoltWave.Click += new System.EventHandler(this.groupCCChg_Click);
            // 
            // dataGridViewCCChgVoltWave
            // 
            this.dataGridViewCCChgVoltWave.AllowUserToAddRows = false;
            this.dataGridViewCCChgVoltWave.AllowUserToResizeRows = false;
            this.dataGridViewCCChgVoltWave.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridViewCCChgVoltWave.bIntervalColor = false;
            this.dataGridViewCCChgVoltWave.bNeedDisableGray = false;
            this.dataGridViewCCChgVoltWave.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltWave.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltWave.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCCChgVoltWave.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCCChgVoltWave.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCCChgVoltWaveIndex,
            this.colCCChgVoltWaveL,
            this.colCCChgVoltWaveH,
            this.colCCChgVoltWaveTime,
            this.colCCChgVoltWaveAbs,
            this.colCCChgVoltWaveErrCount,
            this.colCCChgVoltWaveFill});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(170)))), ((int)(((byte)(5)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCCChgVoltWave.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCCChgVoltWave.EnableCellValueChanged = true;
            this.dataGridViewCCChgVoltWave.EnableHeadersVisualStyles = false;
        }
    }
}
