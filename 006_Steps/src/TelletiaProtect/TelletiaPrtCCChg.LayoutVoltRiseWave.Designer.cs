namespace Steps.TelletiaProtect
{
    partial class TelletiaPrtCCChg
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelletiaPrtCCChg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.colAdjCapL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdjCapL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdjCapL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colAdjCapL.Width = 95;
            this.colAdjCapH.HeaderText = "容量上限(mAh)";
            this.colAdjCapH.Max = 9999999;
            this.colAdjCapH.Name = "colAdjCapH";
            this.colAdjCapH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdjCapH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdjCapH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colAdjCapH.Width = 95;
            this.colAdjTime.HeaderText = "时间间隔(ms)";
            this.colAdjTime.Max = 9999999;
            this.colAdjTime.Name = "colAdjTime";
            this.colAdjTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdjTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdjTime.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colAdjTime.Width = 120;
            this.colAdjAbs.HeaderText = "绝对值(mV)";
            this.colAdjAbs.Max = 9999999;
            this.colAdjAbs.Name = "colAdjAbs";
            this.colAdjAbs.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdjAbs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdjAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colAdjErrCount.HeaderText = "异常点个数";
            this.colAdjErrCount.Max = 10;
            this.colAdjErrCount.Name = "colAdjErrCount";
            this.colAdjErrCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAdjErrCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAdjErrCount.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colAdjErrCount.Width = 120;
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn7.HeaderText = "";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.panelChgVoltRise1.Controls.Add(this.lblCCChgVoltRise);
            this.panelChgVoltRise1.Controls.Add(this.groupCCChgVoltRise);
            this.panelChgVoltRise1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelChgVoltRise1.Location = new System.Drawing.Point(0, 527);
            this.panelChgVoltRise1.Name = "panelChgVoltRise1";
            this.panelChgVoltRise1.Size = new System.Drawing.Size(667, 135);
            this.panelChgVoltRise1.TabIndex = 59;
            this.lblCCChgVoltRise.AutoSize = true;
            this.lblCCChgVoltRise.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgVoltRise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltRise.Location = new System.Drawing.Point(21, 3);
            this.lblCCChgVoltRise.Name = "lblCCChgVoltRise";
            this.lblCCChgVoltRise.Size = new System.Drawing.Size(105, 18);
            this.lblCCChgVoltRise.TabIndex = 23;
            this.lblCCChgVoltRise.Text = "充电电压上升速率";
            this.groupCCChgVoltRise.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltRise.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVoltRise.Controls.Add(this.dataGridViewCCChgVoltRise);
            this.groupCCChgVoltRise.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVoltRise.DrawTitleBox = false;
            this.groupCCChgVoltRise.Location = new System.Drawing.Point(9, 11);
            this.groupCCChgVoltRise.Name = "groupCCChgVoltRise";
            this.groupCCChgVoltRise.Size = new System.Drawing.Size(649, 117);
            this.groupCCChgVoltRise.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltRise.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltRise.Style.BackColorGradientAngle = 90;
            this.groupCCChgVoltRise.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltRise.Style.BorderBottomWidth = 1;
            this.groupCCChgVoltRise.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgVoltRise.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltRise.Style.BorderLeftWidth = 1;
            this.groupCCChgVoltRise.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltRise.Style.BorderRightWidth = 1;
            this.groupCCChgVoltRise.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgVoltRise.Style.BorderTopWidth = 1;
            this.groupCCChgVoltRise.Style.CornerDiameter = 4;
            this.groupCCChgVoltRise.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgVoltRise.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgVoltRise.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgVoltRise.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltRise.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgVoltRise.TabIndex = 2;
            // 
            // dataGridViewCCChgVoltRise
            // 
            this.dataGridViewCCChgVoltRise.AllowUserToAddRows = false;
            this.dataGridViewCCChgVoltRise.AllowUserToResizeRows = false;
            this.dataGridViewCCChgVoltRise.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dataGridViewCCChgVoltRise.bIntervalColor = false;
            this.dataGridViewCCChgVoltRise.bNeedDisableGray = false;
            this.dataGridViewCCChgVoltRise.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltRise.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltRise.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCCChgVoltRise.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCCChgVoltRise.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCCChgVoltRiseIndex,
            this.colCCChgVoltRiseL,
            this.colCCChgVoltRiseH,
            this.colCCChgVoltRiseTime,
            this.colCCChgVoltRiseOperator,
            this.colCCChgVoltRiseDV,
            this.colCCChgVoltRiseFill});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCCChgVoltRise.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCCChgVoltRise.EnableCellValueChanged = true;
            this.dataGridViewCCChgVoltRise.EnableHeadersVisualStyles = false;
            this.dataGridViewCCChgVoltRise.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCCChgVoltRise.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewCCChgVoltRise.Location = new System.Drawing.Point(7, 9);
            this.dataGridViewCCChgVoltRise.Name = "dataGridViewCCChgVoltRise";
            this.dataGridViewCCChgVoltRise.ReDrawHead = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltRise.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewCCChgVoltRise.RowHeadersVisible = false;
            this.dataGridViewCCChgVoltRise.RowTemplate.Height = 23;
            this.dataGridViewCCChgVoltRise.Size = new System.Drawing.Size(635, 93);
            this.dataGridViewCCChgVoltRise.TabIndex = 0;
            this.dataGridViewCCChgVoltRise.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewCCChgVoltRise_CellValidating);
            // 
            // colCCChgVoltRiseIndex
            // 
            this.colCCChgVoltRiseIndex.HeaderText = "段号";
            this.colCCChgVoltRiseIndex.Name = "colCCChgVoltRiseIndex";
            this.colCCChgVoltRiseIndex.ReadOnly = true;
            this.colCCChgVoltRiseIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseIndex.Width = 85;
            // 
            // colCCChgVoltRiseL
            // 
            this.colCCChgVoltRiseL.HeaderText = "电压下限(mV)";
            this.colCCChgVoltRiseL.Max = 9999999;
            this.colCCChgVoltRiseL.Name = "colCCChgVoltRiseL";
            this.colCCChgVoltRiseL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltRiseL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseL.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            this.colCCChgVoltRiseL.Width = 95;
            // 
            // colCCChgVoltRiseH
            // 
            this.colCCChgVoltRiseH.HeaderText = "电压上限(mV)";
            this.colCCChgVoltRiseH.Max = 9999999;
            this.colCCChgVoltRiseH.Name = "colCCChgVoltRiseH";
            this.colCCChgVoltRiseH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltRiseH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseH.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            this.colCCChgVoltRiseH.Width = 95;
            // 
            // colCCChgVoltRiseTime
            // 
            this.colCCChgVoltRiseTime.HeaderText = "时间间隔(ms)";
            this.colCCChgVoltRiseTime.Max = 9999999;
            this.colCCChgVoltRiseTime.Name = "colCCChgVoltRiseTime";
            this.colCCChgVoltRiseTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltRiseTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseTime.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colCCChgVoltRiseTime.Width = 120;
            // 
            // colCCChgVoltRiseOperator
            // 
            this.colCCChgVoltRiseOperator.DropDownHeight = 106;
            this.colCCChgVoltRiseOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colCCChgVoltRiseOperator.DropDownWidth = 121;
            this.colCCChgVoltRiseOperator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colCCChgVoltRiseOperator.HeaderText = "<=或>=";
            this.colCCChgVoltRiseOperator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.colCCChgVoltRiseOperator.IntegralHeight = false;
            this.colCCChgVoltRiseOperator.ItemHeight = 16;
            this.colCCChgVoltRiseOperator.Items.AddRange(new object[] {
            " ",
            ">=",
            "<="});
            this.colCCChgVoltRiseOperator.Name = "colCCChgVoltRiseOperator";
            this.colCCChgVoltRiseOperator.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltRiseOperator.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.colCCChgVoltRiseOperator.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCCChgVoltRiseDV
            // 
            this.colCCChgVoltRiseDV.HeaderText = "△V(mV)";
            this.colCCChgVoltRiseDV.Max = 9999999;
            this.colCCChgVoltRiseDV.Name = "colCCChgVoltRiseDV";
            this.colCCChgVoltRiseDV.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltRiseDV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseDV.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCCChgVoltRiseDV.Width = 120;
            // 
            // colCCChgVoltRiseFill
            // 
            this.colCCChgVoltRiseFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCCChgVoltRiseFill.HeaderText = "";
            this.colCCChgVoltRiseFill.Name = "colCCChgVoltRiseFill";
            this.colCCChgVoltRiseFill.ReadOnly = true;
            this.colCCChgVoltRiseFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panelChgVoltRise2
            // 
            this.panelChgVoltRise2.Controls.Add(this.lblCCChgVoltRise2);
            this.panelChgVoltRise2.Controls.Add(this.groupPanel3);
            this.panelChgVoltRise2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelChgVoltRise2.Location = new System.Drawing.Point(0, 397);
            this.panelChgVoltRise2.Name = "panelChgVoltRise2";
            this.panelChgVoltRise2.Size = new System.Drawing.Size(667, 130);
            this.panelChgVoltRise2.TabIndex = 58;
            this.lblCCChgVoltRise2.AutoSize = true;
            this.lblCCChgVoltRise2.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgVoltRise2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltRise2.Location = new System.Drawing.Point(21, 4);
            this.lblCCChgVoltRise2.Name = "lblCCChgVoltRise2";
            this.lblCCChgVoltRise2.Size = new System.Drawing.Size(105, 18);
            this.lblCCChgVoltRise2.TabIndex = 30;
            this.lblCCChgVoltRise2.Text = "充电电压上升速率";
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.dataGridViewCCChgVoltRise2);
            this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel3.DrawTitleBox = false;
            this.groupPanel3.Location = new System.Drawing.Point(9, 9);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(649, 114);
            this.groupPanel3.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 29;
            // 
            // dataGridViewCCChgVoltRise2
            // 
            this.dataGridViewCCChgVoltRise2.AllowUserToAddRows = false;
            this.dataGridViewCCChgVoltRise2.AllowUserToResizeRows = false;
            this.dataGridViewCCChgVoltRise2.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dataGridViewCCChgVoltRise2.bIntervalColor = false;
            this.dataGridViewCCChgVoltRise2.bNeedDisableGray = false;
            this.dataGridViewCCChgVoltRise2.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltRise2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltRise2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewCCChgVoltRise2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCCChgVoltRise2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCCChgVoltRiseIndex2,
            this.colCCChgStartCap2,
            this.colCCChgEndCap2,
            this.colCCChgVoltRiseDV2,
            this.colCCChgVoltRiseFill2});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCCChgVoltRise2.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewCCChgVoltRise2.EnableCellValueChanged = true;
            this.dataGridViewCCChgVoltRise2.EnableHeadersVisualStyles = false;
            this.dataGridViewCCChgVoltRise2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCCChgVoltRise2.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewCCChgVoltRise2.Location = new System.Drawing.Point(7, 10);
            this.dataGridViewCCChgVoltRise2.Name = "dataGridViewCCChgVoltRise2";
            this.dataGridViewCCChgVoltRise2.ReDrawHead = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltRise2.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewCCChgVoltRise2.RowHeadersVisible = false;
            this.dataGridViewCCChgVoltRise2.RowTemplate.Height = 23;
            this.dataGridViewCCChgVoltRise2.Size = new System.Drawing.Size(635, 93);
            this.dataGridViewCCChgVoltRise2.TabIndex = 0;
            // 
            // colCCChgVoltRiseIndex2
            // 
            this.colCCChgVoltRiseIndex2.HeaderText = "段号";
            this.colCCChgVoltRiseIndex2.Name = "colCCChgVoltRiseIndex2";
            this.colCCChgVoltRiseIndex2.ReadOnly = true;
            this.colCCChgVoltRiseIndex2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseIndex2.Width = 85;
            // 
            // colCCChgStartCap2
            // 
            this.colCCChgStartCap2.HeaderText = "开始容量(mAh)";
            this.colCCChgStartCap2.Max = 9999999;
            this.colCCChgStartCap2.Name = "colCCChgStartCap2";
            this.colCCChgStartCap2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgStartCap2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgStartCap2.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            this.colCCChgStartCap2.Width = 110;
            // 
            // colCCChgEndCap2
            // 
            this.colCCChgEndCap2.HeaderText = "结束容量(mAh)";
            this.colCCChgEndCap2.Max = 9999999;
            this.colCCChgEndCap2.Name = "colCCChgEndCap2";
            this.colCCChgEndCap2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgEndCap2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgEndCap2.TextInputType = CommonCtrl.LimitTextBox.InputType.PositiveDouble;
            this.colCCChgEndCap2.Width = 110;
            // 
            // colCCChgVoltRiseDV2
            // 
            this.colCCChgVoltRiseDV2.HeaderText = "上升值(mV)";
            this.colCCChgVoltRiseDV2.Max = 9999999;
            this.colCCChgVoltRiseDV2.Name = "colCCChgVoltRiseDV2";
            this.colCCChgVoltRiseDV2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltRiseDV2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltRiseDV2.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCCChgVoltRiseDV2.Width = 120;
            // 
            // colCCChgVoltRiseFill2
            // 
            this.colCCChgVoltRiseFill2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCCChgVoltRiseFill2.HeaderText = "";
            this.colCCChgVoltRiseFill2.Name = "colCCChgVoltRiseFill2";
            this.colCCChgVoltRiseFill2.ReadOnly = true;
            this.colCCChgVoltRiseFill2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCCChgCurr);
            this.panel1.Controls.Add(this.lblCCChgVoltWave);
            this.panel1.Controls.Add(this.groupCCChgCurr);
            this.panel1.Controls.Add(this.groupCCChgVoltWave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 182);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(667, 215);
            this.panel1.TabIndex = 32;
            this.lblCCChgCurr.AutoSize = true;
            this.lblCCChgCurr.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgCurr.Location = new System.Drawing.Point(21, 1);
            this.lblCCChgCurr.Name = "lblCCChgCurr";
            this.lblCCChgCurr.Size = new System.Drawing.Size(81, 18);
            this.lblCCChgCurr.TabIndex = 22;
            this.lblCCChgCurr.Text = "电流超差保护";
            this.lblCCChgVoltWave.AutoSize = true;
            this.lblCCChgVoltWave.BackColor = System.Drawing.SystemColors.Control;
            this.lblCCChgVoltWave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgVoltWave.Location = new System.Drawing.Point(21, 85);
            this.lblCCChgVoltWave.Name = "lblCCChgVoltWave";
            this.lblCCChgVoltWave.Size = new System.Drawing.Size(118, 18);
            this.lblCCChgVoltWave.TabIndex = 24;
            this.lblCCChgVoltWave.Text = "电压下降异常点(V3)";
            this.groupCCChgCurr.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgCurr.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgCurr.Controls.Add(this.lblErrRange);
            this.groupCCChgCurr.Controls.Add(this.labelX4);
            this.groupCCChgCurr.Controls.Add(this.txtErrRange);
            this.groupCCChgCurr.Controls.Add(this.lblErrCountValue);
            this.groupCCChgCurr.Controls.Add(this.txtErrCountValue);
            this.groupCCChgCurr.Controls.Add(this.lblCCChgCurrPercent);
            this.groupCCChgCurr.Controls.Add(this.lblCCChgCurrAbs);
            this.groupCCChgCurr.Controls.Add(this.lblCCChgUnitCurrPercent);
            this.groupCCChgCurr.Controls.Add(this.txtCCChgCurrPercent);
            this.groupCCChgCurr.Controls.Add(this.lblCCChgUnitCurrAbs);
            this.groupCCChgCurr.Controls.Add(this.txtCCChgCurrAbs);
            this.groupCCChgCurr.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgCurr.DrawTitleBox = false;
            this.groupCCChgCurr.Location = new System.Drawing.Point(9, 7);
            this.groupCCChgCurr.Name = "groupCCChgCurr";
            this.groupCCChgCurr.Size = new System.Drawing.Size(647, 72);
            this.groupCCChgCurr.Style.BackColor = System.Drawing.SystemColors.Control;
            this.groupCCChgCurr.Style.BackColor2 = System.Drawing.SystemColors.Control;
            this.groupCCChgCurr.Style.BackColorGradientAngle = 90;
            this.groupCCChgCurr.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgCurr.Style.BorderBottomWidth = 1;
            this.groupCCChgCurr.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCCChgCurr.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgCurr.Style.BorderLeftWidth = 1;
            this.groupCCChgCurr.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgCurr.Style.BorderRightWidth = 1;
            this.groupCCChgCurr.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCCChgCurr.Style.BorderTopWidth = 1;
            this.groupCCChgCurr.Style.CornerDiameter = 4;
            this.groupCCChgCurr.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCCChgCurr.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCCChgCurr.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCCChgCurr.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgCurr.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCCChgCurr.TabIndex = 1;
            // 
            // lblErrRange
            // 
            this.lblErrRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblErrRange.Location = new System.Drawing.Point(382, 36);
            this.lblErrRange.Name = "lblErrRange";
            this.lblErrRange.Size = new System.Drawing.Size(153, 26);
            this.lblErrRange.TabIndex = 28;
            this.lblErrRange.Text = "异常判断区间 >=";
            this.lblErrRange.WordWrap = true;
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(623, 39);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(13, 16);
            this.labelX4.TabIndex = 27;
            this.labelX4.Text = "s";
            // 
            // txtErrRange
            // 
            this.txtErrRange.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtErrRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtErrRange.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtErrRange.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtErrRange.Location = new System.Drawing.Point(541, 35);
            this.txtErrRange.Max = 10;
            this.txtErrRange.Min = 0;
            this.txtErrRange.Name = "txtErrRange";
            this.txtErrRange.Size = new System.Drawing.Size(70, 23);
            this.txtErrRange.TabIndex = 26;
            this.txtErrRange.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtErrRange.TextEncode")));
            this.txtErrRange.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblErrCountValue
            // 
            this.lblErrCountValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblErrCountValue.Location = new System.Drawing.Point(382, 12);
            this.lblErrCountValue.Name = "lblErrCountValue";
            this.lblErrCountValue.Size = new System.Drawing.Size(153, 26);
            this.lblErrCountValue.TabIndex = 25;
            this.lblErrCountValue.Text = "异常个数值 >=";
            this.lblErrCountValue.WordWrap = true;
            // 
            // txtErrCountValue
            // 
            this.txtErrCountValue.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtErrCountValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtErrCountValue.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtErrCountValue.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtErrCountValue.Location = new System.Drawing.Point(541, 10);
            this.txtErrCountValue.Max = 100;
            this.txtErrCountValue.Min = 0;
            this.txtErrCountValue.Name = "txtErrCountValue";
            this.txtErrCountValue.Size = new System.Drawing.Size(70, 23);
            this.txtErrCountValue.TabIndex = 23;
            this.txtErrCountValue.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtErrCountValue.TextEncode")));
            this.txtErrCountValue.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            // 
            // lblCCChgCurrPercent
            // 
            this.lblCCChgCurrPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgCurrPercent.Location = new System.Drawing.Point(7, 36);
            this.lblCCChgCurrPercent.Name = "lblCCChgCurrPercent";
            this.lblCCChgCurrPercent.Size = new System.Drawing.Size(153, 21);
            this.lblCCChgCurrPercent.TabIndex = 22;
            this.lblCCChgCurrPercent.Text = "百分比设置 >=";
            this.lblCCChgCurrPercent.WordWrap = true;
            // 
            // lblCCChgCurrAbs
            // 
            this.lblCCChgCurrAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgCurrAbs.Location = new System.Drawing.Point(7, 12);
            this.lblCCChgCurrAbs.Name = "lblCCChgCurrAbs";
            this.lblCCChgCurrAbs.Size = new System.Drawing.Size(153, 19);
            this.lblCCChgCurrAbs.TabIndex = 21;
            this.lblCCChgCurrAbs.Text = "绝对值设置 >= ";
            this.lblCCChgCurrAbs.WordWrap = true;
            // 
            // lblCCChgUnitCurrPercent
            // 
            this.lblCCChgUnitCurrPercent.AutoSize = true;
            this.lblCCChgUnitCurrPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitCurrPercent.Location = new System.Drawing.Point(248, 39);
            this.lblCCChgUnitCurrPercent.Name = "lblCCChgUnitCurrPercent";
            this.lblCCChgUnitCurrPercent.Size = new System.Drawing.Size(13, 16);
            this.lblCCChgUnitCurrPercent.TabIndex = 20;
            this.lblCCChgUnitCurrPercent.Text = "%";
            // 
            // txtCCChgCurrPercent
            // 
            this.txtCCChgCurrPercent.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtCCChgCurrPercent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgCurrPercent.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgCurrPercent.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtCCChgCurrPercent.Location = new System.Drawing.Point(166, 35);
            this.txtCCChgCurrPercent.Max = 100;
            this.txtCCChgCurrPercent.Min = 0;
            this.txtCCChgCurrPercent.Name = "txtCCChgCurrPercent";
            this.txtCCChgCurrPercent.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgCurrPercent.TabIndex = 8;
            this.txtCCChgCurrPercent.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgCurrPercent.TextEncode")));
            this.txtCCChgCurrPercent.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCCChgUnitCurrAbs
            // 
            this.lblCCChgUnitCurrAbs.AutoSize = true;
            this.lblCCChgUnitCurrAbs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCCChgUnitCurrAbs.Location = new System.Drawing.Point(248, 13);
            this.lblCCChgUnitCurrAbs.Name = "lblCCChgUnitCurrAbs";
            this.lblCCChgUnitCurrAbs.Size = new System.Drawing.Size(19, 16);
            this.lblCCChgUnitCurrAbs.TabIndex = 17;
            this.lblCCChgUnitCurrAbs.Text = "mA";
            // 
            // txtCCChgCurrAbs
            // 
            this.txtCCChgCurrAbs.BackColor = System.Drawing.Color.FromArgb(254, 240, 158);
            this.txtCCChgCurrAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCChgCurrAbs.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCCChgCurrAbs.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            this.txtCCChgCurrAbs.Location = new System.Drawing.Point(166, 10);
            this.txtCCChgCurrAbs.MaxLength = 7;
            this.txtCCChgCurrAbs.Min = 0;
            this.txtCCChgCurrAbs.Name = "txtCCChgCurrAbs";
            this.txtCCChgCurrAbs.Size = new System.Drawing.Size(70, 23);
            this.txtCCChgCurrAbs.TabIndex = 7;
            this.txtCCChgCurrAbs.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCCChgCurrAbs.TextEncode")));
            this.txtCCChgCurrAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // groupCCChgVoltWave
            // 
            this.groupCCChgVoltWave.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCCChgVoltWave.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCCChgVoltWave.Controls.Add(this.dataGridViewCCChgVoltWave);
            this.groupCCChgVoltWave.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCCChgVoltWave.DrawTitleBox = false;
            this.groupCCChgVoltWave.Location = new System.Drawing.Point(9, 91);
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
            this.groupCCChgVoltWave.TabIndex = 3;
            // 
            // dataGridViewCCChgVoltWave
            // 
            this.dataGridViewCCChgVoltWave.AllowUserToAddRows = false;
            this.dataGridViewCCChgVoltWave.AllowUserToResizeRows = false;
            this.dataGridViewCCChgVoltWave.BackgroundColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dataGridViewCCChgVoltWave.bIntervalColor = false;
            this.dataGridViewCCChgVoltWave.bNeedDisableGray = false;
            this.dataGridViewCCChgVoltWave.bWhetherWrap = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltWave.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltWave.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewCCChgVoltWave.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCCChgVoltWave.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCCChgVoltWaveIndex,
            this.colCCChgVoltWaveL,
            this.colCCChgVoltWaveH,
            this.colCCChgVoltWaveTime,
            this.colCCChgVoltWaveAbs,
            this.colCCChgVoltWaveErrCount,
            this.colCCChgVoltWaveFill});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCCChgVoltWave.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewCCChgVoltWave.EnableCellValueChanged = true;
            this.dataGridViewCCChgVoltWave.EnableHeadersVisualStyles = false;
            this.dataGridViewCCChgVoltWave.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.dataGridViewCCChgVoltWave.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewCCChgVoltWave.Location = new System.Drawing.Point(7, 11);
            this.dataGridViewCCChgVoltWave.Name = "dataGridViewCCChgVoltWave";
            this.dataGridViewCCChgVoltWave.ReDrawHead = false;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(255, 170, 5);
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(36, 47, 68);
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCCChgVoltWave.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewCCChgVoltWave.RowHeadersVisible = false;
            this.dataGridViewCCChgVoltWave.RowTemplate.Height = 23;
            this.dataGridViewCCChgVoltWave.Size = new System.Drawing.Size(635, 93);
            this.dataGridViewCCChgVoltWave.TabIndex = 1;
            this.dataGridViewCCChgVoltWave.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewCCChgVoltWave_CellValidating);
            // 
            // colCCChgVoltWaveIndex
            // 
            this.colCCChgVoltWaveIndex.HeaderText = "段号";
            this.colCCChgVoltWaveIndex.Name = "colCCChgVoltWaveIndex";
            this.colCCChgVoltWaveIndex.ReadOnly = true;
            this.colCCChgVoltWaveIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltWaveIndex.Width = 85;
            // 
            // colCCChgVoltWaveL
            // 
            this.colCCChgVoltWaveL.HeaderText = "容量下限(mAh)";
            this.colCCChgVoltWaveL.Max = 9999999;
            this.colCCChgVoltWaveL.Name = "colCCChgVoltWaveL";
            this.colCCChgVoltWaveL.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltWaveL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltWaveL.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCCChgVoltWaveL.Width = 95;
            // 
            // colCCChgVoltWaveH
            // 
            this.colCCChgVoltWaveH.HeaderText = "容量上限(mAh)";
            this.colCCChgVoltWaveH.Max = 9999999;
            this.colCCChgVoltWaveH.Name = "colCCChgVoltWaveH";
            this.colCCChgVoltWaveH.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltWaveH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltWaveH.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            this.colCCChgVoltWaveH.Width = 95;
            // 
            // colCCChgVoltWaveTime
            // 
            this.colCCChgVoltWaveTime.HeaderText = "时间间隔(ms)";
            this.colCCChgVoltWaveTime.Max = 9999999;
            this.colCCChgVoltWaveTime.Name = "colCCChgVoltWaveTime";
            this.colCCChgVoltWaveTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltWaveTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltWaveTime.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colCCChgVoltWaveTime.Width = 120;
            // 
            // colCCChgVoltWaveAbs
            // 
            this.colCCChgVoltWaveAbs.HeaderText = "绝对值(mV)";
            this.colCCChgVoltWaveAbs.Max = 9999999;
            this.colCCChgVoltWaveAbs.Name = "colCCChgVoltWaveAbs";
            this.colCCChgVoltWaveAbs.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltWaveAbs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltWaveAbs.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // colCCChgVoltWaveErrCount
            // 
            this.colCCChgVoltWaveErrCount.HeaderText = "异常点个数";
            this.colCCChgVoltWaveErrCount.Max = 10;
            this.colCCChgVoltWaveErrCount.Name = "colCCChgVoltWaveErrCount";
            this.colCCChgVoltWaveErrCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCCChgVoltWaveErrCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCCChgVoltWaveErrCount.TextInputType = CommonCtrl.LimitTextBox.InputType.UInt;
            this.colCCChgVoltWaveErrCount.Width = 120;
            // 
            // colCCChgVoltWaveFill
            // 
            this.colCCChgVoltWaveFill.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCCChgVoltWaveFill.HeaderText = "";
            this.colCCChgVoltWaveFill.Name = "colCCChgVoltWaveFill";
            this.colCCChgVoltWaveFill.ReadOnly = true;
            this.colCCChgVoltWaveFill.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panelSetVolt
            // 
            this.panelSetVolt.Controls.Add(this.lblMoreThanCCChgVolt);
            this.panelSetVolt.Controls.Add(this.grpMoreThanCCChgVolt);
            this.panelSetVolt.Controls.Add(this.lblCCChgVolt2);
            this.panelSetVolt.Controls.Add(this.grpCCChgVolt);
            this.panelSetVolt.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSetVolt.Location = new System.Drawing.Point(0, 92);
            this.panelSetVolt.Name = "panelSetVolt";
            this.panelSetVolt.Size = new System.Drawing.Size(667, 90);
            this.panelSetVolt.TabIndex = 57;
            this.panelSetVolt.Visible = false;
            this.lblMoreThanCCChgVolt.AutoSize = true;
            this.lblMoreThanCCChgVolt.BackColor = System.Drawing.SystemColors.Control;
        }
    }
}
