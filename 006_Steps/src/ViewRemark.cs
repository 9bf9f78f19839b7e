/*
 * Shows a step's remark as a grid of name and value rows and, when it is opened for editing, packs
 * the edited rows back into one remark string. The caller sets the public strings and calls
 * SysConfig, then shows the form. ViewRemark_Load and SetConfig unpack strAllRemark into grid rows
 * according to _sysConfig.sysSet.StartModee, and btOK_Click joins the rows back with that mode's
 * separators ('$', '_', '、', a config marker, or per-row separators). Afterwards the caller reads
 * strAllRemark and the other public fields. The public Load and Split helpers take apart the same
 * formats outside the dialog.
 */
using Common;
using Common.Resource;
using CommonCtrl;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Steps
{
    public partial class ViewRemark : Form
    {
        /// <summary>
        /// Call this before the form loads, because ViewRemark_Load, SetConfig and btOK_Click all
        /// choose their branch from _sysConfig. Without it they see a default SysConfigParam.
        /// </summary>
        public void SysConfig(SysConfigParam value)
        {
            _sysConfig = value;
        }

        /// <summary>
        /// 系统配置参数
        /// </summary>
        SysConfigParam _sysConfig = new SysConfigParam();

        /// <summary>
        /// This starting instance keeps the field non-null until InitComboBox replaces it.
        /// DataGridView1_CurrentCellChanged touches the field whenever the mode matches, including
        /// while rows are being added.
        /// </summary>
        private ComboBox comboBox = new ComboBox();
        /// <summary>
        /// 备注
        /// </summary>
        public string strRemark = string.Empty;
        /// <summary>
        /// 备注中包含项目名称
        /// </summary>
        public string strProjectName = string.Empty;
        /// <summary>
        /// 备注中包含测试类名
        /// </summary>
        public string strTestname = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        public string strAllRemark = string.Empty;
        /// <summary>
        /// Set once by the constructor. When true, the value column becomes editable and the OK
        /// button is shown; when false, the dialog only displays the remark.
        /// </summary>
        bool _bSetRemork;
        /// <summary>
        /// 备注的ID
        /// </summary>
        public string strTestID = string.Empty;
        /// <summary>
        /// 传入参数 bSetRemark 为true
        /// </summary>
        /// <param name="bSetRemark"></param>
        public ViewRemark(bool bSetRemark)
        {
            InitializeComponent();
            // The flag is only stored here and is applied in ViewRemark_Load. Both the designer
            // defaults and this assignment are in place before Load runs.
            _bSetRemork = bSetRemark;
            this.Icon = ProgramImage.Icon;
            // Replaces the designer's fixed caption texts with the current resource strings, so
            // the labels follow the selected language.
            RefreshLanguage();
        }

        public void RefreshLanguage()
        {
            btOK.Text = Resource.ok;
            lblCycEnd.Text = Resource.EndPoint;
            lblTypeEnd.Text = Resource.EndPoint;
            lblBatchEnd.Text = Resource.EndPoint;
            lblCycStart.Text = Resource.beginPoint;
            lblBatchStart.Text = Resource.beginPoint;
            lblTypeStart.Text = Resource.beginPoint;
            lblCyc.Text = Resource.weeksFarewell;
            lblBatch.Text = Resource.batchDefault;
            lblType.Text = Resource.Model1;
            lblData.Text = Resource.rollupIdentity;
            lblTemp.Text = Resource.temp;
            this.Text = Resource.remark;
            ColRemark.HeaderText = Resource.remarkStats;
            ColValue.HeaderText = Resource.value;
            ColSplit.HeaderText = Resource.SplitSymbol;
            ToolStripMenuItemDel.Text = Resource.delete;
        }

        private void ViewRemark_Load(object sender, EventArgs e)
        {
            // Editing is turned on before the mode branches run. The 弗迪 branch below opens more
            // columns only when this same flag is set.
            if (_bSetRemork)
            {
                ColValue.ReadOnly = false;
                btOK.Visible = true;
            }
            // SetConfig must run before row 0 is added. In 比亚迪面料 mode it rewrites strRemark,
            // strProjectName and strTestname from strAllRemark, and the rows below display those
            // fields.
            SetConfig();
            // Row 0 is always the plain remark, and btOK_Click reads it back by index 0. The row
            // order added in each branch must match the row indexes read in btOK_Click.
            dataGridViewRemark.Rows.Add(new object[]
                {
                     Resource.remark, strRemark
                });
            if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.比亚迪面料)
            {
                dataGridViewRemark.Rows.Add(new object[] { Resource.ProjectName, strProjectName });
                dataGridViewRemark.Rows.Add(new object[] { Resource.testName, strTestname });
                groupPRIRALORConfig.Visible = true;
            }
            else if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.稳爱标签化成)
            {
                dataGridViewRemark.Rows.Add(new object[] { Resource.testID, strTestID });
            }
            else if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.稳创诺标签化成)
            {
                // Entries 0..3 of the list are the four '$'-separated fields written after the
                // remark by the 稳创诺 branch of btOK_Click.
                List<string> listRemark = GetWHCNRemark(strAllRemark);
                dataGridViewRemark.Rows.Add(new object[] { Resource.TestItem, (listRemark!=null)?listRemark[0]:"" });
                dataGridViewRemark.Rows.Add(new object[] { Resource.FixtureAlias, (listRemark != null) ? listRemark[1] : "" });
                dataGridViewRemark.Rows.Add(new object[] { Resource.PredictEndTime, (listRemark != null) ? listRemark[2] : "" });
                dataGridViewRemark.Rows.Add(new object[] { Resource.TesterName, (listRemark != null) ? listRemark[3] : "" });
                // The grid is made taller to fit the five rows of this mode.
                dataGridViewRemark.Size = new Size(483, 150);
            }
            else if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.闻泰标签化成)
            {
                dataGridViewRemark.Rows.Add(new object[] { Resource.ConfigStayText23, strTestID });
                InitComboBox();
            }
            else if(_sysConfig.sysSet.StartModee== SystemSet.StartMode.弗迪)
            {
                // Only in edit mode can the user add, rename and delete rows. AllowUserToAddRows
                // leaves a blank new row at the end, which btOK_Click skips.
                if(_bSetRemork)
                {
                    ToolStripMenuItemDel.Visible = true;
                    ColRemark.ReadOnly = false;
                    ColSplit.ReadOnly = false;
                    dataGridViewRemark.AllowUserToAddRows = true;
                }
                ColSplit.Visible = true;
                dataGridViewRemark.Size = new Size(483, 200);
                // When a field list is configured, the single remark row is discarded and each
                // configured name gets its own row. Without a list, the grid keeps just the remark
                // row.
                if(_sysConfig.sysSet.ListRemark!=null&& _sysConfig.sysSet.ListRemark.Count >0)
                {
                    dataGridViewRemark.Rows.Clear();
                    string strRemain = strAllRemark;
                    string strRest = string.Empty;
                    foreach (Tuple<string,string> item in _sysConfig.sysSet.ListRemark)
                    {
                        // Each field is the text up to its own separator, and the rest is passed
                        // on to the next field. Example: list ("A","-"),("B","/") with "x-y/"
                        // gives "x" then "y", leaving "". If a separator is missing, strRest keeps
                        // its previous value, so the next field is cut from the same remaining
                        // text.
                        string strField = SplitRemark(strRemain,ref strRest, item.Item2);
                        dataGridViewRemark.Rows.Add(new object[] { item.Item1, strField,item.Item2 });
                        strRemain = strRest;
                    }
                }
            }
        }

        private List<string> GetWHCNRemark(string strRemark)
        {
            List<string> listRemark = new List<string>();
            try
            {
                string[] strSplit = strRemark.Split('$');
                // The check Count >= i+2 ensures that index i+1 exists. Missing trailing fields
                // become "", so callers can index 0..3 when the split succeeds.
                for(int i=0; i < 4; i++)
                {
                    if (strSplit != null && strSplit.Count() >= i + 2)
                        listRemark.Add(strSplit[i + 1]);
                    else
                        listRemark.Add("");
                }
                return listRemark;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("GetWHCNRemark()" + ex.ToString());
                return listRemark;
            }
        }

        /// <summary>
        /// Cuts one field off the front of strRemark and returns it, putting the text after the
        /// separator in strRest. ViewRemark_Load chains calls by feeding strRest back in.
        /// </summary>
        private string SplitRemark(string strRemark, ref string strRest,string strSplit)
        {
            string strSplitNam = strRemark;
            try
            {
                // The split uses only the first character of the separator, but the remainder
                // skips the whole separator length. For "A-B/C" with "-", this returns "A" and
                // sets strRest to "B/C". An empty separator, or one not found, ends up in the catch:
                // the input comes back whole and strRest is not changed.
                string[] strSplits = strRemark.Split(strSplit.ToCharArray()[0]);
                strRest = strRemark.Substring((strSplits[0] + strSplit).Length);
                if (strSplits.Length == 0)
                    return strSplitNam;
                strSplitNam = strSplits[0];
                return strSplitNam;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("SplitRemark()" + ex.ToString());
                return strSplitNam;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // EditedFormattedValue is read rather than Value, so text still being typed in the
            // active cell is included without first ending the edit.
            strRemark = dataGridViewRemark.Rows[0].Cells[ColValue.Index].EditedFormattedValue.ToString();
            strAllRemark = strRemark;
            if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.比亚迪面料)
            {
                strProjectName = dataGridViewRemark.Rows[1].Cells[ColValue.Index].EditedFormattedValue.ToString();
                strTestname = dataGridViewRemark.Rows[2].Cells[ColValue.Index].EditedFormattedValue.ToString();
                // The stored layout is remark, a space, project, '、', test name, the config
                // marker, then eight '_'-joined fields. Example: "R
                // P、T#PRIRALORConfig#a_b_c_d_e_f_g_h". On load, the remark is read only up to the
                // first space.
                strAllRemark += " " + strProjectName +"、"+ strTestname;
                strAllRemark += "#PRIRALORConfig#" + ComBinConfig();
                Close();
            }
            else if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.稳爱标签化成)
            {
                // Row 1 is the test ID row added in ViewRemark_Load. An empty or whitespace ID
                // keeps the dialog open with an error, and strAllRemark has already been reset to
                // the remark alone.
                strTestID = dataGridViewRemark.Rows[1].Cells[ColValue.Index].EditedFormattedValue.ToString();
                if (!string.IsNullOrWhiteSpace(strTestID))
                {
                    strAllRemark += "$" + strTestID;
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    MessageBox.Show(string.Format(Resource.remarkTestIdEmpty), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.稳创诺标签化成)
            {
                // Rows 1 to 4 are appended in the order that GetWHCNRemark reads them back. Only
                // the test item in row 1 is required.
                strTestID = dataGridViewRemark.Rows[1].Cells[ColValue.Index].EditedFormattedValue.ToString();
                if (!string.IsNullOrWhiteSpace(strTestID))
                {
                    strAllRemark += "$" + strTestID;
                    strAllRemark += "$" + dataGridViewRemark.Rows[2].Cells[ColValue.Index].EditedFormattedValue.ToString();
                    strAllRemark += "$" + dataGridViewRemark.Rows[3].Cells[ColValue.Index].EditedFormattedValue.ToString();
                    strAllRemark += "$" + dataGridViewRemark.Rows[4].Cells[ColValue.Index].EditedFormattedValue.ToString();
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    MessageBox.Show(string.Format(Resource.remarkTestItemEmpty), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_sysConfig.sysSet.StartModee == SystemSet.StartMode.闻泰标签化成)
            {
                // Only when battery type checking is on must row 1 be filled, and only then is it
                // appended after '_' and is DialogResult set to OK. LoadStepRemark_MSGN splits
                // that '_' back off.
                if (_sysConfig.sysSet.BatteryTypeCheck)
                {
                    strTestID = dataGridViewRemark.Rows[1].Cells[ColValue.Index].EditedFormattedValue.ToString();
                    if (!string.IsNullOrWhiteSpace(strTestID))
                    {
                        strAllRemark += "_" + strTestID;
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Resource.batTypeEmpty), Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                Close();
            }
            else if(_sysConfig.sysSet.StartModee== SystemSet.StartMode.弗迪)
            {
                // The remark is rebuilt from scratch as value plus separator for each row, so "x"
                // with "-" and "y" with "/" give "x-y/". The shared field list in
                // _sysConfig.sysSet is rewritten with the current names and separators.
                strAllRemark = string.Empty;
                _sysConfig.sysSet.ListRemark.Clear();
                // The upper bound RowCount - 1 leaves out the blank new row that edit mode adds.
                // The OK button is visible only in edit mode, so that row is present whenever this
                // runs.
                for (int i = 0; i < dataGridViewRemark.RowCount - 1; i++)
                {
                    strAllRemark +=dataGridViewRemark.Rows[i].Cells[ColValue.Index].EditedFormattedValue.ToString();
                    strAllRemark += dataGridViewRemark.Rows[i].Cells[ColSplit.Index].EditedFormattedValue.ToString();
                    // The list keeps names and separators but no values. The next load cuts the
                    // values out of strAllRemark with these separators, as ViewRemark_Load does.
                    _sysConfig.sysSet.ListRemark.Add(new Tuple<string, string>(dataGridViewRemark.Rows[i].Cells[ColRemark.Index].EditedFormattedValue.ToString(), dataGridViewRemark.Rows[i].Cells[ColSplit.Index].EditedFormattedValue.ToString()));
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Splits a 比亚迪面料 remark into strRemark, strProjectName and strTestname. Example: "R
        /// P、T#PRIRALORConfig#…" gives "R", "P" and "T".
        /// </summary>
        private void LoadStepRemark(string strAllRemark)
        {
            
            // The config marker and everything after it are removed first, so the eight config
            // fields never reach the name parts.
            strRemark = GetTestName(strAllRemark);
            try
            {
                string[] strSplit = strRemark.Split(' ');
                if (strSplit != null && strSplit.Count() > 0)
                {
                    strRemark = strSplit[0];
                }
                if (strSplit != null && strSplit.Count() > 1)
                {
                    // A project and test name are taken only when the second space-separated part
                    // contains '、'. Otherwise strProjectName and strTestname keep their current
                    // values.
                    string[] strSplit1 = strSplit[1].Split('、');
                    if (strSplit1 != null && strSplit1.Count() > 1)
                    {
                        strProjectName = strSplit1[0];
                        // The test name is everything after the first '、', so a later '、' stays
                        // part of the test name.
                        strTestname = GetTestName(strSplit[1].Substring(strSplit[1].IndexOf("、")+1));
                    }
                }
            }
            catch(Exception ex)
            {
                LogFile.LogErr($"LoadStepRemak {ex.ToString()}");
            }
        }

        /// <summary>
        /// Reads the 稳爱标签化成 format "remark$testID". Example: "R$123" returns "R" and sets strTestID
        /// to "123". Without a '$', strTestID is left unchanged.
        /// </summary>
        public string LoadStepRemark_MELVOFEN(ref string strTestID)
        {
            string strRemark = strAllRemark;
            try
            {
                string[] strSplit = strRemark.Split('$');
                if (strSplit != null && strSplit.Count() > 0)
                {
                    strRemark = strSplit[0];
                }
                if (strSplit != null && strSplit.Count() > 1)
                {
                    strTestID = strSplit[1];
                }
                return strRemark;
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"LoadStepRemark_MELVOFEN {ex.ToString()}");
                return strRemark;
            }
        }

        /// <summary>
        /// Reads the 闻泰标签化成 format "remark_type". Example: "R_B1" returns "R" and sets strTestID to
        /// "B1". Any further '_' parts are ignored.
        /// </summary>
        public string LoadStepRemark_MSGN(ref string strTestID)
        {
            string strRemark = strAllRemark;
            try
            {
                string[] strSplit = strRemark.Split('_');
                if (strSplit != null && strSplit.Count() > 0)
                {
                    strRemark = strSplit[0];
                }
                if (strSplit != null && strSplit.Count() > 1)
                {
                    strTestID = strSplit[1];
                }
                return strRemark;
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"LoadStepRemark_MELVOFEN {ex.ToString()}");
                return strRemark;
            }
        }

        /// <summary>
        /// 分割信息获取测试源
        /// </summary>
        /// <param name="strInfo"></param>
        /// <returns></returns>
        public static string SplitInfoGetBarCodeSrc(string strInfo)
        {
            string strResult = strInfo;
            try
            {
                // Replaces the "#BarCodeSrcN#" marker with the resource caption followed by N
                // parsed as an integer. Non-numeric text becomes 0. Without a closing '#' after
                // the marker, the Substring call throws and the input comes back unchanged.
                int nIndex = strInfo.IndexOf("#BarCodeSrc");
                if (-1 != nIndex)
                {
                    int nIndex1 = strInfo.IndexOf('#', nIndex + 1);
                    string strNum = strInfo.Substring(nIndex + "#BarCodeSrc".Length, nIndex1 - nIndex - ("#BarCodeSrc").Length);

                    int num = 0;
                    int.TryParse(strNum, out num);

                    // When the marker is not at the start, the character just before it is also
                    // dropped. Example: "abc #BarCodeSrc3#x" becomes "abc", then the caption, then
                    // "3x".
                    if(nIndex == 0)
                        strResult = $"{Resource.BarSource}{num}{strInfo.Substring(nIndex1+1)}";
                    else
                        strResult = $"{strInfo.Substring(0, nIndex-1)}{Resource.BarSource}{num}{strInfo.Substring(nIndex1 + 1)}";
                }
                return strResult;
            }
            catch(Exception ex)
            {
                LogFile.LogErr(String.Format("SplitInfoGetBarCodeSrc()异常{0}", ex.ToString()));
                return strResult;
            }
        }

        private void dataGridViewRemark_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast holds because all three columns are text box columns.
            DataGridViewTextBoxEditingControl control = (DataGridViewTextBoxEditingControl)e.Control;
            control.SelectAll();
            // Digit filtering is then applied inside the cell editor as well as on the grid
            // itself, since keys typed while editing go to the editing control.
            control.KeyPress += new KeyPressEventHandler(dataGridViewRemark_KeyPress);
        }
        /// <summary>
        /// Limits the test ID cell (row 1, column 1, whose name cell in column 0 equals
        /// Resource.testID) to digits and backspace (char 8). Any other cell accepts all keys.
        /// </summary>
        private void dataGridViewRemark_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int nRow = dataGridViewRemark.CurrentCell.RowIndex;
                int nlie = dataGridViewRemark.CurrentCell.ColumnIndex;
                // The indexes 1 and 1 match the 稳爱标签化成 layout, where the value column is the
                // second column. A null current cell or name value throws, and the exception is
                // logged.
                if(nRow == 1 && nlie == 1 && dataGridViewRemark.Rows[nRow].Cells[0].Value.ToString() == Resource.testID)
                {
                    if (e.KeyChar < '0' || e.KeyChar > '9')
                        e.Handled = true;
                    if (((char)8) == e.KeyChar)
                        e.Handled = false;
                }
            }
            catch(Exception ex)
            {
                LogFile.LogErr(string.Format("dataGridViewRemark_KeyPress()异常{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Joins the eight range boxes with '_' in the order AnalyzeConfig reads them. A value
        /// containing '_' would shift every later field on reload.
        /// </summary>
        private string ComBinConfig()
        {
            string strPRIRALORConfig = string.Empty;

            strPRIRALORConfig += txtTypeStart.Text+"_";
            strPRIRALORConfig += txtTypeEnd.Text + "_";

            strPRIRALORConfig += txtBatchStart.Text + "_";
            strPRIRALORConfig += txtBatchEnd.Text + "_";

            strPRIRALORConfig += txtCycStart.Text + "_";
            strPRIRALORConfig += txtCycEnd.Text + "_";

            strPRIRALORConfig += txtTemp.Text + "_";
            strPRIRALORConfig += txtData.Text;

            return strPRIRALORConfig;
        }
        /// <summary>
        /// Only 比亚迪面料 remarks carry the bar code source marker, the name parts and the config
        /// block, so the other modes need no preparsing.
        /// </summary>
        private void SetConfig()
        {
            if(_sysConfig.sysSet.StartModee == SystemSet.StartMode.比亚迪面料)
            {
                string strRemark = SplitInfoGetBarCodeSrc(strAllRemark);
                LoadStepRemark(strRemark);
                AnalyzeConfig(strRemark);
            }
        }

        /// <summary>
        /// Fills the eight range boxes from the '_' fields after "#PRIRALORConfig#". Without the
        /// marker, the boxes are left as they are.
        /// </summary>
        private void AnalyzeConfig(string strInfo)
        {
            string strResult = strInfo;
            try
            {
                string strCtr = "#PRIRALORConfig#";
                int nIndex = strInfo.IndexOf(strCtr);
                if (-1 != nIndex)
                {
                    var strs = strResult.Substring(nIndex+strCtr.Length).Split('_');
                    if(strs != null && strs.Count() > 0)
                    {
                        // Fewer than eight fields throws at the first missing index, and the
                        // exception is caught and logged. The boxes assigned before that keep
                        // their new values; for example, three fields fill only the type boxes and
                        // the batch start.
                        txtTypeStart.Text = strs[0];
                        txtTypeEnd.Text = strs[1];

                        txtBatchStart.Text = strs[2];
                        txtBatchEnd.Text = strs[3];

                        txtCycStart.Text = strs[4];
                        txtCycEnd.Text = strs[5];

                        txtTemp.Text = strs[6];
                        txtData.Text = strs[7];
                    }
                }
            }
            catch(Exception er)
            {
                LogFile.LogErr(String.Format("GetConfig()异常{0}", er.ToString()));
            }
        }

        /// <summary>
        /// Returns the text before "#PRIRALORConfig#", or the whole string if the marker is absent.
        /// </summary>
        private string GetTestName(string strRemark)
        {
            string strResult = strRemark;
            string strCtr = "#PRIRALORConfig#";
            int nIndex = strRemark.IndexOf(strCtr);
            if (-1 != nIndex)
            {
                strResult = strRemark.Substring(0,nIndex);
            }
            return strResult;
        }

        #region 创建批号下拉框
        /// <summary>
        /// Builds the battery type picker for 闻泰标签化成. It is hidden and parented to the grid, so
        /// DataGridView1_CurrentCellChanged can place it over a cell in grid coordinates.
        /// </summary>
        void InitComboBox()
        {
            comboBox = new ComboBox();
            foreach (var item in _sysConfig.sysSet.listBatteryType)
            {
                comboBox.Items.Add(item);
            }
            comboBox.Leave += new EventHandler(ComboBox_Leave);
            comboBox.SelectedIndexChanged += new EventHandler(ComboBox_TextChanged);
            comboBox.Visible = false;
            // DropDownList limits input to the configured battery types. Setting Text in
            // DataGridView1_CurrentCellChanged selects an item only if the cell text matches one.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            dataGridViewRemark.Controls.Add(comboBox);
        }
        /// <summary>
        /// 界面下拉框改变项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            // Writes the chosen type into whichever cell is current. The picker is shown only over
            // row 1 of the value column, so that is the cell it normally updates.
            dataGridViewRemark.CurrentCell.Value = ((ComboBox)sender).Text;
            comboBox.Visible = false;
        }

        /// <summary>
        /// 隐藏界面下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_Leave(object sender, EventArgs e)
        {
            comboBox.Visible = false;
        }

        /// <summary>
        /// 更新界面下拉框位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Every other mode returns here, so the picker is never shown for them.
                if (_sysConfig.sysSet.StartModee != SystemSet.StartMode.闻泰标签化成)
                    return;
                // The picker covers only the battery type value in row 1, and only in edit mode.
                // Moving to any other cell hides it.
                if (dataGridViewRemark.CurrentCell.ColumnIndex == ColValue.Index && dataGridViewRemark.CurrentCell.RowIndex == 1 && _bSetRemork)
                {
                    Rectangle rect = dataGridViewRemark.GetCellDisplayRectangle(dataGridViewRemark.CurrentCell.ColumnIndex, dataGridViewRemark.CurrentCell.RowIndex, false);
                    // A null value in the cell throws here, and the exception is caught and logged
                    // below.
                    comboBox.Text = dataGridViewRemark.CurrentCell.Value.ToString();
                    comboBox.Left = rect.Left;
                    comboBox.Top = rect.Top;
                    comboBox.Width = rect.Width;
                    comboBox.Height = rect.Height;
                    comboBox.Visible = true;
                }
                else
                    comboBox.Visible = false;
            }
            catch (Exception er)
            {

                LogFile.LogErr("DataGridView1_CurrentCellChanged()" + er.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 菜单删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemDel_Click(object sender, EventArgs e)
        {
            // Resolves the grid through the menu's source control, so the handler acts on
            // whichever grid opened the menu.
            DataGridView dataGridView = GetMenuDataGridView(sender);
            if (dataGridView == null) return;
            // Rows are keyed by index so that several selected cells in one row add that row only
            // once. They are collected first and removed afterwards, so removal cannot shift the
            // indexes still being read.
            var dic = new Dictionary<int, DataGridViewRow>();
            if (MessageBox.Show(Resource.makeSureDelete, Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // Cell and row-header selection go through SelectedCells, full-row selection goes
            // through SelectedRows. Any other selection mode collects nothing, and nothing is
            // deleted.
            if (dataGridView.SelectionMode == DataGridViewSelectionMode.CellSelect || dataGridView.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect)
            {
                foreach (DataGridViewCell cell in dataGridView.SelectedCells)
                {
                    if (!dic.Keys.Contains(cell.RowIndex))
                    {
                        var dataGridViewRow = dataGridView.Rows[cell.RowIndex];
                        dic.Add(cell.RowIndex, dataGridViewRow);
                    }
                }
            }
            else if (dataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
            {
                foreach (DataGridViewRow item in dataGridView.SelectedRows)
                {
                    if (!dic.Keys.Contains(item.Index))
                    {
                        dic.Add(item.Index, item);
                    }
                }
            }
            foreach (var item in dic)
            {
                // The blank new row used for adding cannot be removed, so it is skipped even when
                // selected.
                if (item.Value.IsNewRow) continue;
                dataGridView.Rows.Remove(item.Value);
            }
        }
        /// <summary>
        /// 获取菜单POINT
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        protected DataGridView GetMenuDataGridView(object sender)
        {
            // Returns null at the first step that does not match: the sender is not a menu item,
            // its owner is not a context menu, or the source control is not a grid.
            var p = sender as ToolStripMenuItem;
            if (p == null) return null;
            var owner = p.Owner as ContextMenuStrip;
            if (owner == null) return null;
            var sourceControl = owner.SourceControl as DataGridView;
            if (sourceControl == null) return null;
            return sourceControl;
        }
    }
}
