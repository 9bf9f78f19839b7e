using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Steps
{
    partial class CycleIRWnd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CycleIRWnd));
            this.lblDiffCurrUnit = new DevComponents.DotNetBar.LabelX();
            this.txtDiffCurr = new CommonCtrl.LimitTextBox();
            this.lblDiffCurr = new DevComponents.DotNetBar.LabelX();
            this.labAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            this.lblMainAuxDiffVoltUnit = new DevComponents.DotNetBar.LabelX();
            this.txtMainAuxDiffVolt = new CommonCtrl.LimitTextBox();
            this.lblMainAuxDiffVolt = new DevComponents.DotNetBar.LabelX();
            this.labCycleIRUnit = new DevComponents.DotNetBar.LabelX();
            this.txtCycleIR = new CommonCtrl.LimitTextBox();
            this.lblCycleIRValue = new DevComponents.DotNetBar.LabelX();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colCurrL = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colCurrH = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            this.colIR = new CommonCtrl.DataGridViewLimitTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDiffCurrUnit
            // 
            this.lblDiffCurrUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblDiffCurrUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurrUnit.Location = new System.Drawing.Point(303, 122);
            this.lblDiffCurrUnit.Name = "lblDiffCurrUnit";
            this.lblDiffCurrUnit.Size = new System.Drawing.Size(19, 16);
            this.lblDiffCurrUnit.TabIndex = 48;
            this.lblDiffCurrUnit.Text = "mA";
            // 
            // txtDiffCurr
            // 
            this.txtDiffCurr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtDiffCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiffCurr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDiffCurr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtDiffCurr.Location = new System.Drawing.Point(225, 121);
            this.txtDiffCurr.MaxLength = 7;
            this.txtDiffCurr.Name = "txtDiffCurr";
            this.txtDiffCurr.Size = new System.Drawing.Size(70, 23);
            this.txtDiffCurr.TabIndex = 47;
            this.txtDiffCurr.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtDiffCurr.TextEncode")));
            this.txtDiffCurr.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblDiffCurr
            // 
            this.lblDiffCurr.AutoSize = true;
            // 
            // 
            // 
            this.lblDiffCurr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiffCurr.Location = new System.Drawing.Point(76, 126);
            this.lblDiffCurr.Name = "lblDiffCurr";
            this.lblDiffCurr.Size = new System.Drawing.Size(44, 18);
            this.lblDiffCurr.TabIndex = 49;
            this.lblDiffCurr.Text = "电流差";
            // 
            // labAuxDiffVoltUnit
            // 
            this.labAuxDiffVoltUnit.AutoSize = true;
            // 
            // 
            // 
            this.labAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labAuxDiffVoltUnit.Location = new System.Drawing.Point(303, 61);
            this.labAuxDiffVoltUnit.Name = "labAuxDiffVoltUnit";
            this.labAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.labAuxDiffVoltUnit.TabIndex = 45;
            this.labAuxDiffVoltUnit.Text = "mV";
            // 
            // txtAuxDiffVolt
            // 
            this.txtAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtAuxDiffVolt.Location = new System.Drawing.Point(225, 58);
            this.txtAuxDiffVolt.MaxLength = 7;
            this.txtAuxDiffVolt.Name = "txtAuxDiffVolt";
            this.txtAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtAuxDiffVolt.TabIndex = 44;
            this.txtAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtAuxDiffVolt.TextEncode")));
            this.txtAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblAuxDiffVolt
            // 
            this.lblAuxDiffVolt.AutoSize = true;
            // 
            // 
            // 
            this.lblAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAuxDiffVolt.Location = new System.Drawing.Point(76, 61);
            this.lblAuxDiffVolt.Name = "lblAuxDiffVolt";
            this.lblAuxDiffVolt.Size = new System.Drawing.Size(68, 18);
            this.lblAuxDiffVolt.TabIndex = 46;
            this.lblAuxDiffVolt.Text = "辅助电压差";
            // 
            // lblMainAuxDiffVoltUnit
            // 
            this.lblMainAuxDiffVoltUnit.AutoSize = true;
            // 
            // 
            // 
            this.lblMainAuxDiffVoltUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVoltUnit.Location = new System.Drawing.Point(303, 89);
            this.lblMainAuxDiffVoltUnit.Name = "lblMainAuxDiffVoltUnit";
            this.lblMainAuxDiffVoltUnit.Size = new System.Drawing.Size(19, 16);
            this.lblMainAuxDiffVoltUnit.TabIndex = 42;
            this.lblMainAuxDiffVoltUnit.Text = "mV";
            // 
            // txtMainAuxDiffVolt
            // 
            this.txtMainAuxDiffVolt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtMainAuxDiffVolt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMainAuxDiffVolt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtMainAuxDiffVolt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtMainAuxDiffVolt.Location = new System.Drawing.Point(225, 89);
            this.txtMainAuxDiffVolt.MaxLength = 7;
            this.txtMainAuxDiffVolt.Name = "txtMainAuxDiffVolt";
            this.txtMainAuxDiffVolt.Size = new System.Drawing.Size(70, 23);
            this.txtMainAuxDiffVolt.TabIndex = 41;
            this.txtMainAuxDiffVolt.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtMainAuxDiffVolt.TextEncode")));
            this.txtMainAuxDiffVolt.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblMainAuxDiffVolt
            // 
            this.lblMainAuxDiffVolt.AutoSize = true;
            // 
            // 
            // 
            this.lblMainAuxDiffVolt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainAuxDiffVolt.Location = new System.Drawing.Point(76, 94);
            this.lblMainAuxDiffVolt.Name = "lblMainAuxDiffVolt";
            this.lblMainAuxDiffVolt.Size = new System.Drawing.Size(44, 18);
            this.lblMainAuxDiffVolt.TabIndex = 43;
            this.lblMainAuxDiffVolt.Text = "主辅差";
            // 
            // labCycleIRUnit
            // 
            this.labCycleIRUnit.AutoSize = true;
            // 
            // 
            // 
            this.labCycleIRUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labCycleIRUnit.Location = new System.Drawing.Point(303, 31);
            this.labCycleIRUnit.Name = "labCycleIRUnit";
            this.labCycleIRUnit.Size = new System.Drawing.Size(25, 16);
            this.labCycleIRUnit.TabIndex = 39;
            this.labCycleIRUnit.Text = "mΩ";
            // 
            // txtCycleIR
            // 
            this.txtCycleIR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(240)))), ((int)(((byte)(158)))));
            this.txtCycleIR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCycleIR.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtCycleIR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(47)))), ((int)(((byte)(68)))));
            this.txtCycleIR.Location = new System.Drawing.Point(225, 27);
            this.txtCycleIR.MaxLength = 7;
            this.txtCycleIR.Name = "txtCycleIR";
            this.txtCycleIR.Size = new System.Drawing.Size(70, 23);
            this.txtCycleIR.TabIndex = 38;
            this.txtCycleIR.TextEncode = ((System.Text.Encoding)(resources.GetObject("txtCycleIR.TextEncode")));
            this.txtCycleIR.TextInputType = CommonCtrl.LimitTextBox.InputType.Double;
            // 
            // lblCycleIRValue
            // 
            this.lblCycleIRValue.AutoSize = true;
            // 
            // 
            // 
            this.lblCycleIRValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycleIRValue.Location = new System.Drawing.Point(76, 30);
            this.lblCycleIRValue.Name = "lblCycleIRValue";
            this.lblCycleIRValue.Size = new System.Drawing.Size(44, 18);
            this.lblCycleIRValue.TabIndex = 40;
            this.lblCycleIRValue.Text = "阻抗值";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(76, 339);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 50;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurrL,
            this.colCurrH,
            this.colIR});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(32, 164);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(331, 150);
            this.dataGridView1.TabIndex = 52;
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
            // CycleIRWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(395, 374);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblDiffCurrUnit);
            this.Controls.Add(this.txtDiffCurr);
            this.Controls.Add(this.lblDiffCurr);
            this.Controls.Add(this.labAuxDiffVoltUnit);
            this.Controls.Add(this.txtAuxDiffVolt);
            this.Controls.Add(this.lblAuxDiffVolt);
            this.Controls.Add(this.lblMainAuxDiffVoltUnit);
            this.Controls.Add(this.txtMainAuxDiffVolt);
            this.Controls.Add(this.lblMainAuxDiffVolt);
            this.Controls.Add(this.labCycleIRUnit);
            this.Controls.Add(this.txtCycleIR);
            this.Controls.Add(this.lblCycleIRValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CycleIRWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "回路阻抗";
            this.Load += new System.EventHandler(this.CycleIRWnd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblDiffCurrUnit;
        private CommonCtrl.LimitTextBox txtDiffCurr;
        private DevComponents.DotNetBar.LabelX lblDiffCurr;
        private DevComponents.DotNetBar.LabelX labAuxDiffVoltUnit;
        private CommonCtrl.LimitTextBox txtAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVoltUnit;
        private CommonCtrl.LimitTextBox txtMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX lblMainAuxDiffVolt;
        private DevComponents.DotNetBar.LabelX labCycleIRUnit;
        private CommonCtrl.LimitTextBox txtCycleIR;
        private DevComponents.DotNetBar.LabelX lblCycleIRValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colCurrL;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colCurrH;
        private CommonCtrl.DataGridViewLimitTextBoxColumn colIR;
    }
}
