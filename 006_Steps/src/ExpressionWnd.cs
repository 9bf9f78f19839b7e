/*
 * Lets the user edit either a global-variable assignment or a named expression. The grid on the
 * left is filled once from Common.Expression.DefaultValue. Each text box shares one Enter handler
 * that records the last editable box in _currTextBox and recolours grid rows to show which keys
 * may go into it; a double-click then copies the row's key into that box. The caller sets
 * IsGrobleSet, EnableEdit, SetType and the three text properties before the form loads, because
 * Load hides or disables controls from those flags. OK validates according to the mode, compiling
 * expressions through Common.ExpressionFile.Complit, and sets DialogResult to OK once the checks
 * pass.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Common;
using Common.Resource;

namespace Steps
{
    public partial class ExpressionWnd : Form
    {
        //注意，数据是被动态更改的，要保证数据及时初始化
        private System.Windows.Forms.TextBoxBase _currTextBox = null;

        /// <summary>
        /// Cell style for rows that may be inserted into the focused box. It is filled in the
        /// constructor and matches the designer's default cell style.
        /// </summary>
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyleEnable = new System.Windows.Forms.DataGridViewCellStyle();
        /// <summary>
        /// Cell style for rows that cannot be used right now. It differs from the enable style only
        /// in its DarkGray text and selection text.
        /// </summary>
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyleDisable = new System.Windows.Forms.DataGridViewCellStyle();

        /// <summary>
        /// When false, Load hides the global-name field and the two mode radio boxes, and btnOK
        /// only requires a name and a compilable expression.
        /// </summary>
        private bool _isGrobleSet = false;
        public bool IsGrobleSet
        {
            set { _isGrobleSet = value; }
            get { return _isGrobleSet; }
        }

        /// <summary>
        /// The two CheckBoxX controls use radio style, and the getter reads only checkBoxGroble.
        /// The setter calls RefreshExpressEnable itself because only checkBoxExpression has a
        /// CheckedChanged handler. IsGrobleSet should be set first, or the refresh takes the
        /// non-global branch; Load refreshes again in any case.
        /// </summary>
        public ConditionStep.SetType SetType
        {
            set 
            {
                if (value == ConditionStep.SetType.Groble)
                {
                    checkBoxGroble.Checked = true;
                }
                else
                {
                    checkBoxExpression.Checked = true;
                }
                RefreshExpressEnable();
            }

            get
            {
                if (checkBoxGroble.Checked)
                {
                    return ConditionStep.SetType.Groble;
                }
                else
                {
                    return ConditionStep.SetType.Expression;
                }
            }
        }

        /// <summary>
        /// The getter trims, so validation and KeyToType see the name without surrounding spaces.
        /// The setter stores the value as given.
        /// </summary>
        public string GrobalName
        {
            set { txtGrobleName.Text = value; }
            get { return txtGrobleName.Text.Trim(); }
        }

        /// <summary>
        /// Backed by txtGrobleSetName, which holds the global to be set in global mode or the
        /// expression name otherwise. The designer limits it to 29 characters.
        /// </summary>
        public string ExpressionName
        {
            set { txtGrobleSetName.Text = value; }
            get { return txtGrobleSetName.Text.Trim(); }
        }

        /// <summary>
        /// Backed by the expression editor, which the designer limits to 99 characters. The getter
        /// trims, so a whitespace-only expression counts as empty in btnOK.
        /// </summary>
        public string ExpressionValue
        {
            set { txtExpressionEdit.Text = value; }
            get { return txtExpressionEdit.Text.Trim(); }
        }

        /// <summary>
        /// When false, Load disables the inputs, grid recolouring stops, double-clicks are ignored
        /// and OK closes without any validation.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            set { _enableEdit = value; }
            get { return _enableEdit; }
        }

        /// <summary>
        /// InitializeComponent must run first so the controls exist before InitExpression fills the
        /// grid and RefreshLanguage replaces the designer texts.
        /// </summary>
        public ExpressionWnd()
        {
            InitializeComponent();

            // The grid styles below are only assigned to cells later, by
            // RefreshDatagridViewExpressionEnable, so building them after the grid is filled is
            // enough.
            this.Icon = Common.ProgramImage.Icon;

            //初始化界面
            InitExpression();

            //语言
            RefreshLanguage();

            //设置datagridview的颜色区分
            dataGridViewCellStyleDisable.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleDisable.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyleDisable.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyleDisable.ForeColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyleDisable.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyleDisable.SelectionForeColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyleDisable.WrapMode = System.Windows.Forms.DataGridViewTriState.False;


            dataGridViewCellStyleEnable.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleEnable.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyleEnable.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyleEnable.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyleEnable.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyleEnable.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyleEnable.WrapMode = System.Windows.Forms.DataGridViewTriState.False;

            // The stand-alone compile button is shown only when TestSimuIni.IsBTSClientDebug()
            // returns true.
            if (!TestSimuIni.IsBTSClientDebug())
            {
                btnComplit.Visible = false;
            }
        }

        /// <summary>
        /// Fills one row per DefaultValue entry, in enumeration order, after fixing RowCount to
        /// that count.
        /// </summary>
        private void InitExpression()
        {
            try
            {
                //dataGridViewExpression
                dataGridViewExpression.RowCount = Common.Expression.DefaultValue.Count();
                //设置行
                int currRow = 0;
                // currRow is post-incremented when the row is fetched, so the index column is
                // 1-based: the first entry uses Rows[0] and shows 1.
                foreach (Common.Expression.ValueType v in Common.Expression.DefaultValue)
                {
                    System.Windows.Forms.DataGridViewRow dgvRow = dataGridViewExpression.Rows[currRow++];

                    //序号
                    dgvRow.Cells[colIndex.Name].Value = currRow;
                    //变量
                    dgvRow.Cells[colType.Name].Value = Common.Expression.Key(v);
                    //描述
                    Common.Unit.UnitIndex unit = Common.Expression.Unit(v);
                    // A unit is appended in brackets only when one exists. For example, text "X"
                    // with unit "V" becomes "X(V)".
                    if (unit == Common.Unit.UnitIndex.None)
                    {
                        dgvRow.Cells[colDescribe.Name].Value = Common.Expression.Text(v);
                    }
                    else
                    {
                        dgvRow.Cells[colDescribe.Name].Value = Common.Expression.Text(v) + "(" + Common.Unit.GetUnit(unit) + ")";
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the remaining rows empty. Those rows later map to an
                // empty key in the refresh and double-click code.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Overwrites every designer caption with resource strings, so any caption change belongs
        /// in the resources rather than in the designer.
        /// </summary>
        private void RefreshLanguage()
        {
            this.Text = Common.Resource.Resource.set;
            btnComplit.Text = Common.Resource.Resource.compile;
            groupExpressionType.Text = Common.Resource.Resource.doubleClickSetFous;
            
            colIndex.HeaderText = Common.Resource.Resource.index;
            colType.HeaderText = Common.Resource.Resource.variableType;
            colDescribe.HeaderText = Common.Resource.Resource.variableDescriable;
            
            checkBoxExpression.Text = Common.Resource.Resource.expressionType;
            checkBoxGroble.Text = Common.Resource.Resource.grobleType;
            // The "(UserN)" suffix is appended to the resource text rather than taken from it.
            lblGrobleName.Text = Common.Resource.Resource.grobleVarant + @"(UserN)";
            lblGrobleSetName.Text = Common.Resource.Resource.grobleVarantName;
            
            groupExpressionEdit.Text = Common.Resource.Resource.editExpression;
            groupBuildResult.Text = Common.Resource.Resource.compileResult;
            
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
        }

        /// <summary>
        /// Runs after the caller has set the public properties, which is why the flag-driven hiding
        /// and disabling happens here and not in the constructor.
        /// </summary>
        private void ExpressionWnd_Load(object sender, EventArgs e)
        {
            //对于不能设置全局变量
            if (!EnableEdit)
            {
                txtGrobleName.Enabled = false;
                txtGrobleSetName.Enabled = false;

                txtExpressionEdit.Enabled = false;
                checkBoxExpression.Enabled = false;
                checkBoxGroble.Enabled = false;
            }

            // In non-global mode txtGrobleSetName stays visible and is used for the expression
            // name.
            if (!_isGrobleSet)
            {
                lblGrobleName.Visible = false;
                txtGrobleName.Visible = false;
                checkBoxExpression.Visible = false;
                checkBoxGroble.Visible = false;
            }

            // Applies the read-only state and label text for the current mode, then colours the
            // grid. No box has been entered yet, so when editing is allowed every row starts grey.
            RefreshExpressEnable();

            //刷新dataGridViewExpression使能
            RefreshDatagridViewExpressionEnable();
        }

        /// <summary>
        /// Only recolours rows. The matching insertion rule is enforced separately in
        /// dataGridViewExpression_CellDoubleClick, so both places must change together.
        /// </summary>
        private void RefreshDatagridViewExpressionEnable()
        {
            //如果不可编辑，不必设置
            if (!_enableEdit)
            {
                // When editing is disabled, the cells keep the designer's default style.
                return;
            }

            // With no editable target box, every row is greyed.
            if (_currTextBox == null)
            {
                foreach (System.Windows.Forms.DataGridViewRow dgvRow in dataGridViewExpression.Rows)
                {
                    foreach (System.Windows.Forms.DataGridViewCell dgvCell in dgvRow.Cells)
                    {
                        dgvCell.Style = dataGridViewCellStyleDisable;
                    }
                }
            }
            else
            {
                foreach (System.Windows.Forms.DataGridViewRow dgvRow in dataGridViewExpression.Rows)
                {
                    // A null key cell becomes an empty string, which KeyToType then resolves to
                    // whatever type it returns for unknown keys.
                    string strType = string.Empty;
                    if (dgvRow.Cells[colType.Name].Value != null)
                    {
                        strType = dgvRow.Cells[colType.Name].Value.ToString();
                    }

                    Common.Expression.ValueType v = Common.Expression.KeyToType(strType);

                    // These three type ranges are the ones btnOK also requires for the global
                    // name. Their rows are usable in any editable box.
                    if ((v >= Common.Expression.ValueType.Max && v <= Common.Expression.ValueType.Max_End)
                        || (v >= Common.Expression.ValueType.Ref_Digital_In && v <= Common.Expression.ValueType.Ref_String_In_End)
                        || (v >= Common.Expression.ValueType.UnsignedChar && v <= Common.Expression.ValueType.NULL))
                    {
                        //只读数据
                        foreach (System.Windows.Forms.DataGridViewCell dgvCell in dgvRow.Cells)
                        {
                            dgvCell.Style = dataGridViewCellStyleEnable;
                        }
                    }
                    else
                    {
                        // Keys outside the three ranges cannot be inserted into the global-name
                        // box, so they are greyed only while that box is the target.
                        if (_currTextBox == txtGrobleName)
                        {
                            foreach (System.Windows.Forms.DataGridViewCell dgvCell in dgvRow.Cells)
                            {
                                dgvCell.Style = dataGridViewCellStyleDisable;
                            }
                        }
                        else
                        {
                            //普通数据
                            foreach (System.Windows.Forms.DataGridViewCell dgvCell in dgvRow.Cells)
                            {
                                dgvCell.Style = dataGridViewCellStyleEnable;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Every failed check shows a message, focuses the offending field and returns, which keeps
        /// the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                //不可编辑时，检查正确
                if (EnableEdit)
                {
                    // Global mode: both names must be non-blank and the global name must resolve
                    // to one of the three allowed ranges.
                    if (_isGrobleSet)
                    {
                        //检查合法
                        if (string.IsNullOrWhiteSpace(GrobalName))
                        {
                            MessageBox.Show(Common.Resource.Resource.globalNameEmpty);
                            txtGrobleName.Focus();
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(ExpressionName))
                        {
                            MessageBox.Show(Common.Resource.Resource.globalNameSetEmpty);
                            txtGrobleSetName.Focus();
                            return;
                        }

                        Common.Expression.ValueType v = Common.Expression.KeyToType(GrobalName);
                        if ((v < Common.Expression.ValueType.Max || v > Common.Expression.ValueType.Max_End)
                        && (v < Common.Expression.ValueType.Ref_Digital_In || v > Common.Expression.ValueType.Ref_String_In_End)
                        && (v < Common.Expression.ValueType.UnsignedChar || v > Common.Expression.ValueType.NULL))
                        {
                            //不合法
                            MessageBox.Show(Common.Resource.Resource.unableGlobalName);
                            txtGrobleName.Focus();
                            return;
                        }

                        // When setting from another global, the source name is rejected if its
                        // type is at or beyond Fixed_End or falls in any of the three ranges.
                        if (SetType == ConditionStep.SetType.Groble)
                        {
                            Common.Expression.ValueType v1 = Common.Expression.KeyToType(ExpressionName);
                            if (v1 >= Common.Expression.ValueType.Fixed_End
                               || ((v1 >= Common.Expression.ValueType.Max && v1 <= Common.Expression.ValueType.Max_End)
                                || (v1 >= Common.Expression.ValueType.Ref_Digital_In && v1 <= Common.Expression.ValueType.Ref_String_In_End)
                                || (v1 >= Common.Expression.ValueType.UnsignedChar && v1 <= Common.Expression.ValueType.NULL))
                                            )
                            {
                                //不合法
                                MessageBox.Show(Common.Resource.Resource.unableGlobalName);
                                txtGrobleSetName.Focus();
                                return;
                            }
                        }
                        else
                        {
                            //检查表达式合法
                            if (string.IsNullOrWhiteSpace(ExpressionValue))
                            {
                                MessageBox.Show(Common.Resource.Resource.expressionEmpty);
                                txtExpressionEdit.Focus();
                                return;
                            }

                            //合法判断时，需要编译
                            string buildErrInfo = string.Empty;
                            // Compiler output is shown even on success. A null buffer means the
                            // compile failed and the dialog stays open.
                            byte[] databuf = Common.ExpressionFile.Complit(ExpressionValue, ref buildErrInfo);
                            this.txtBuildResult.Text = buildErrInfo;
                            if (databuf == null)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        //检查表达式名称更不允许为空，已经被SetGrobalValue::OnRefreshInterface使能控制
                        if (string.IsNullOrWhiteSpace(this.txtGrobleSetName.Text))
                        {
                            //表达式名称不能为空
                            MessageBox.Show(Common.Resource.Resource.expressionNameEmpty);
                            txtGrobleSetName.Focus();
                            return;
                        }

                        //检查表达式合法
                        if (string.IsNullOrWhiteSpace(ExpressionValue))
                        {
                            MessageBox.Show(Common.Resource.Resource.expressionEmpty);
                            txtExpressionEdit.Focus();
                            return;
                        }

                        //合法判断时，需要编译
                        string buildErrInfo = string.Empty;
                        // Same compile gate as in global expression mode.
                        byte[] databuf = Common.ExpressionFile.Complit(ExpressionValue, ref buildErrInfo);
                        this.txtBuildResult.Text = buildErrInfo;
                        if (databuf == null)
                        {
                            return;
                        }
                    }
                }

                // Reached when validation passes or when EnableEdit is false.
                Close();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // An exception is logged and the dialog stays open without a result.
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Closes without any validation and never sets DialogResult to OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared Enter handler for txtGrobleName, txtGrobleSetName, txtExpressionEdit and
        /// txtBuildResult. The grid has no Enter handler, so clicking it keeps the last target,
        /// which is what lets a double-click reach that box.
        /// </summary>
        private void textBoxX1_Enter(object sender, EventArgs e)
        {
            //檢查上一個
            if (_currTextBox != null)
            {
                // Clears the previous box's highlight before the new one is marked.
                highlighter1.SetHighlightColor(_currTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.None);
            }

            System.Windows.Forms.TextBoxBase curr = sender as System.Windows.Forms.TextBoxBase;

            // Read-only or disabled boxes, such as txtBuildResult or the editor in global-copy
            // mode, clear the target so double-clicks do nothing.
            if (curr != null && (!curr.ReadOnly) && curr.Enabled)
            {
                highlighter1.SetHighlightColor(curr, DevComponents.DotNetBar.Validator.eHighlightColor.Blue);
                _currTextBox = curr;
            }
            else
            {
                _currTextBox = null;
            }

            //刷新dataGridViewExpression使能
            RefreshDatagridViewExpressionEnable();
        }

        /// <summary>
        /// Re-checks the target even though the Enter handler filtered it, because
        /// RefreshExpressEnable can make the editor read-only after it was entered.
        /// </summary>
        private void dataGridViewExpression_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //检查是否可编辑
                if (!EnableEdit)
                {
                    return;
                }

                if (_currTextBox == null)
                {
                    //没有效的设置对象
                    return;
                }

                if (_currTextBox.ReadOnly)
                {
                    //焦点控件不能设置(都是配置不能焦点)
                    return;
                }

                if (!_currTextBox.Enabled)
                {
                    return;
                }

                System.Windows.Forms.DataGridViewRow dgvRow = dataGridViewExpression.Rows[e.RowIndex];

                //判断类型
                string strType = string.Empty;
                if (dgvRow.Cells[colType.Name].Value != null)
                {
                    strType = dgvRow.Cells[colType.Name].Value.ToString();
                }

                Common.Expression.ValueType v = Common.Expression.KeyToType(strType);
                // Error means KeyToType did not recognise the key, so the row is ignored.
                if (Common.Expression.ValueType.Error == v)
                {
                    return;
                }

                // Mirrors the grey-out rule: keys outside the three ranges cannot go into the
                // global-name box.
                if ((v < Common.Expression.ValueType.Max || v > Common.Expression.ValueType.Max_End)
                  && (v < Common.Expression.ValueType.Ref_Digital_In || v > Common.Expression.ValueType.Ref_String_In_End)
                  && (v < Common.Expression.ValueType.UnsignedChar || v > Common.Expression.ValueType.NULL))
                {
                    if (_currTextBox == txtGrobleName)
                    {
                        //全局变量只能用常量
                        return;
                    }
                }

                if (dgvRow.Cells[colType.Name].Value == null)
                {
                    return;
                }

                string strValue = dgvRow.Cells[colType.Name].Value.ToString();

                if (strValue.Length <= 0)
                {
                    return;
                }

                // The editor inserts at the caret instead of replacing its text. selStart is read
                // before Text is reassigned, because reassigning resets the selection.
                if (_currTextBox == txtExpressionEdit)
                {
                    //判断是否有选中
                    int selLen = txtExpressionEdit.SelectionLength;
                    int selStart = txtExpressionEdit.SelectionStart;

                    if (selLen > 0)
                    {
                        // A selection is replaced by the key. For example, "a+b" with "b" selected
                        // (start 2, length 1) and key "K" becomes "a+K", with the caret set to 3.
                        txtExpressionEdit.Text = txtExpressionEdit.Text.Remove(selStart, selLen);
                    }

                    this.txtExpressionEdit.Text = this.txtExpressionEdit.Text.Insert(selStart, strValue);

                    _currTextBox.SelectionStart = selStart + strValue.Length;
                    _currTextBox.SelectionLength = 0;
                }
                else
                {
                    //如果不是编辑框
                    _currTextBox.Text = strValue;
                    _currTextBox.SelectionStart = strValue.Length;
                    _currTextBox.SelectionLength = 0;
                }
                // Returning focus re-runs the Enter handler, which keeps the same box as target
                // and highlighted.
                _currTextBox.Focus();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Compiles the editor's untrimmed text for inspection in debug builds. It does not affect
        /// OK or DialogResult.
        /// </summary>
        private void btnComplit_Click(object sender, EventArgs e)
        {
            try
            {
                string bulidStr =string.Empty;
                byte[] databuf = Common.ExpressionFile.Complit(this.txtExpressionEdit.Text, ref bulidStr);

                this.txtBuildResult.Text = bulidStr;

                // On success, the whole compiled buffer can be written to a chosen file, which is
                // created or overwritten.
                if (databuf != null)
                {
                    //保存到文件
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Filter = "*.byte|*.byte";
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        FileStream fs = new FileStream(dlg.FileName, FileMode.Create);
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write(databuf, 0, databuf.Count());
                        bw.Close();
                        fs.Close();
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Only checkBoxExpression is wired to this handler, so mode changes reach
        /// RefreshExpressEnable through it or through the SetType setter.
        /// </summary>
        private void checkBoxExpression_CheckedChanged(object sender, EventArgs e)
        {
            RefreshExpressEnable();
        }

        /// <summary>
        /// In global mode, the Groble option makes the editor read-only and grey and relabels the
        /// name field as the global to copy from. The expression option makes the editor editable
        /// and white and labels the field as the expression name. A read-only editor can no longer
        /// become the double-click target.
        /// </summary>
        private void RefreshExpressEnable()
        {
            if (IsGrobleSet)
            {
                if (checkBoxGroble.Checked)
                {
                    txtExpressionEdit.ReadOnly = true;
                    txtExpressionEdit.BackColor = System.Drawing.SystemColors.Control;
                    lblGrobleSetName.Text = Resource.grobleVarantName;
                }
                else
                {
                    txtExpressionEdit.ReadOnly = false;
                    txtExpressionEdit.BackColor = System.Drawing.Color.White;
                    lblGrobleSetName.Text = Resource.expressionName;
                }
            }
            else
            {
                // Outside global mode, only the label is set and the editor's read-only state is
                // left as it was.
                lblGrobleSetName.Text = Resource.expressionName;
            }
        }
    }
}
