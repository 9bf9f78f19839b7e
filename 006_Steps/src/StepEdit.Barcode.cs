/*
 * Manages the barcode grid of the step editor form. Each row holds one channel (a StepChl in the
 * channel column) with editable barcode, remark and BdmsBarcode cells. Edits are validated for
 * length and duplicates, copied into the channel objects and written to a temporary barcode file
 * after every change. The _isLoading flag tells the validating and change handlers to ignore rows
 * filled by code. _isEnterPress carries an Enter key press from ProcessCmdKey to the
 * SelectionChanged handler, which then skips rows not marked for scanning. The rest covers
 * text-file import and export, clipboard copy and paste, generated barcode numbering and backup
 * path checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Resource;
using System.Threading;
using Microsoft.VisualBasic;
using System.ComponentModel;

namespace Steps
{
    public partial class StepEdit : CommonCtrl.FormEx, Common.IStepDownloadStepGuidFile, Common.ISubStep
    {
        #region 属性
        /// <summary>
        /// dbc脚本		
        /// </summary>         
        public List<DBC> ListDbc
        {
            // Returns the backing field itself, so callers get the same list instance the form
            // uses.
            get { return _listDbc; }
        }      
        #endregion

        #region 方法
        /// <summary>
        /// Checks only the barcode column, before the grid commits an edited value; setting
        /// e.Cancel keeps the edit in the cell so the user must correct it. Blank input passes both
        /// checks.
        /// </summary>
        private void dataGridViewBarcode_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Rows filled by code set _isLoading, so loading values raises no tips or
                // cancellations.
                if (_isLoading)
                    return;
                if (e.RowIndex < 0)
                    return;
                if (dataGridViewBarcode.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    return;
                if (e.ColumnIndex == colBarcode.Index)
                {
                    // FormattedValue is the editor text; trimming means surrounding spaces count
                    // neither toward the length nor toward the duplicate match.
                    string value = e.FormattedValue.ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // A configured length of 0 turns the length check off. With a length of
                        // 12, typing "ABC123" shows a tip with 12 and 6 and cancels the edit.
                        if (_sysConfig.sysSet.BarcodeLength != 0 && value.Length != _sysConfig.sysSet.BarcodeLength)
                        {
                            ShowTip(string.Format(Resource2.barcodeLengthErr, _sysConfig.sysSet.BarcodeLength, value.Length));
                            e.Cancel = true;
                            return;
                        }
                        // Compares against every other row, including rows not marked for
                        // scanning, using trimmed text and case-sensitive string equality.
                        for (int i = 0; i < dataGridViewBarcode.RowCount; i++)
                        {
                            DataGridViewRow row = dataGridViewBarcode.Rows[i];
                            if (row.Cells[colBarcode.Name].Value != null && i != e.RowIndex && value == row.Cells[colBarcode.Name].Value.ToString().Trim())
                            {
                                ShowTip(Resource.barcodeExist);
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown before e.Cancel is set, the error is only logged and
                // the value is committed.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Creates a new Tip for each message; the validating handler uses it to report why an edit
        /// was rejected.
        /// </summary>
        private void ShowTip(string str)
        {
            Tip tip = new Tip();
            tip.TipMsg = str;
            tip.Timer = 1000;
            tip.Show();
        }
        /// <summary>
        /// 保存条码到临时文件
        /// </summary>
        private void SaveNewBarcode()
        {
            try
            {
                // With no channels it returns without calling SaveTempBarcode.
                if (_listChl.Count <= 0)
                    return;
                List<BarcodeDefine> data = new List<BarcodeDefine>();
                // Walks every channel in _listChl, not only the grid rows. Each channel is
                // identified by DevType, DevID, UnitID and ChlID.
                for (int i = 0; i < _listChl.Count; i++)
                {
                    BarcodeDefine bar = new BarcodeDefine();
                    bar.DevType = (byte)_listChl[i].DevType;
                    bar.DevID = _listChl[i].DevID;
                    bar.UnitID = _listChl[i].UnitID;
                    bar.ChlID = _listChl[i].ChlID;
                    // When SaveBarcodeUnAuto is set, Barcode is left as the new BarcodeDefine
                    // holds it.
                    if (!_sysConfig.sysSet.SaveBarcodeUnAuto)
                    {
                        bar.Barcode = _listChl[i].Barcode;
                    }
                    // One flag controls both the remark and BdmsBarcode.
                    if (!_sysConfig.sysSet.SaveSingleRemarkUnAuto)
                    {
                        bar.Remark = _listChl[i].StartRemark;
                        bar.BdmsBarcode = _listChl[i].BdmsBarcode;
                    }
                    data.Add(bar);
                }
                // The whole list is written in one call, keyed by SvrIP.
                BarcodeFile.SaveTempBarcode(SvrIP, data);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Fires after any cell commits, including the check column. It fills BdmsBarcode from the
        /// database when needed, copies the row's text into its channel, then rewrites the temp
        /// file through SaveNewBarcode.
        /// </summary>
        private void dataGridViewBarcode_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_isLoading)
                    return;
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                // Rows whose channel cell does not hold a StepChl are ignored.
                StepChl stepChl = dataGridViewBarcode.Rows[e.RowIndex].Cells[colBarcodeChl.Name].Value as StepChl;
                if (stepChl == null)
                    return;
                DataGridViewRow row = dataGridViewBarcode.Rows[e.RowIndex];
                // The lookup happens only when a server IP is set, the barcode column changed, the
                // start mode is CYTERIO and the barcode is not blank.
                if (!string.IsNullOrWhiteSpace(_svrIP) && e.ColumnIndex == colBarcode.Index && _sysConfig.sysSet.StartModee == SystemSet.StartMode.CYTERIO
                    && row.Cells[colBarcode.Name].Value != null && !string.IsNullOrWhiteSpace(row.Cells[colBarcode.Name].Value.ToString()))
                {
                    string bdmsBarcode = MySql.GetBdmsBarcode(_svrIP, row.Cells[colBarcode.Name].Value.ToString());
                    if (!string.IsNullOrWhiteSpace(bdmsBarcode))
                    {
                        // Writing the BdmsBarcode cell raises this handler again. Setting
                        // _isLoading first makes that nested call return at once. The saved value
                        // is restored afterwards, so the code below still copies the new
                        // BdmsBarcode into the channel.
                        bool temp = _isLoading;
                        _isLoading = true;
                        row.Cells[colBdmsBarcode.Name].Value = bdmsBarcode;
                        _isLoading = temp;
                    }
                }

                // Uses the same flags as SaveNewBarcode: values are copied into the channel only
                // when the matching UnAuto setting is off.
                if (!_sysConfig.sysSet.SaveBarcodeUnAuto)
                {
                    if (row.Cells[colBarcode.Name].Value == null)
                        stepChl.Chl.Barcode = string.Empty;
                    else
                        stepChl.Chl.Barcode = row.Cells[colBarcode.Name].Value.ToString().Trim();
                }
                if (!_sysConfig.sysSet.SaveSingleRemarkUnAuto)
                {
                    if (row.Cells[colRemark.Name].Value == null)
                        stepChl.Chl.StartRemark = string.Empty;
                    else
                        stepChl.Chl.StartRemark = row.Cells[colRemark.Name].Value.ToString().Trim();
                    if (row.Cells[colBdmsBarcode.Name].Value == null)
                        stepChl.Chl.BdmsBarcode = string.Empty;
                    else
                        stepChl.Chl.BdmsBarcode = row.Cells[colBdmsBarcode.Name].Value.ToString().Trim();
                }
                // Every single cell change rewrites the temp file for all channels.
                SaveNewBarcode();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 获取需要扫描的条码
        /// </summary>
        public void GetScanBarcode()
        {
            // Copies barcode, remark and BdmsBarcode from checked rows into their channels,
            // whatever the UnAuto settings say. Unchecked rows keep their current channel values.
            foreach (DataGridViewRow row in dataGridViewBarcode.Rows)
            {
                // The direct cast requires every row's check cell to hold a bool;
                // MenuItemDisplayAllChl_Click sets true or false on each row.
                if ((bool)row.Cells[colBarcodeCheck.Name].Value)//需要扫描
                {
                    StepChl stepChl = row.Cells[colBarcodeChl.Name].Value as StepChl;
                    if (stepChl != null)
                    {
                        if (row.Cells[colBarcode.Name].Value != null)
                            stepChl.Chl.Barcode = row.Cells[colBarcode.Name].Value.ToString().Trim();
                        else
                            stepChl.Chl.Barcode = string.Empty;
                        if (row.Cells[colRemark.Name].Value != null)
                            stepChl.Chl.StartRemark = row.Cells[colRemark.Name].Value.ToString().Trim();
                        else
                            stepChl.Chl.StartRemark = string.Empty;
                        if (row.Cells[colBdmsBarcode.Name].Value != null)
                            stepChl.Chl.BdmsBarcode = row.Cells[colBdmsBarcode.Name].Value.ToString().Trim();
                        else
                            stepChl.Chl.BdmsBarcode = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// 显示全部通道
        /// </summary>
        private void MenuItemDisplayAllChl_Click(object sender, EventArgs e)
        {
            // Set before resizing, so the bulk fill does not run the validating and change
            // handlers. It is reset after the catch, so it is cleared even when the fill throws.
            _isLoading = true;
            try
            {
                // Sets the row count to the channel count, then rebuilds each row by index, so row
                // i always maps to _listChl[i].
                dataGridViewBarcode.RowCount = _listChl.Count;
                for (int i = 0; i < _listChl.Count; i++)
                {
                    DataGridViewRow row = dataGridViewBarcode.Rows[i];
                    // A row starts checked only when its channel is in _listSelChl.
                    if (_listSelChl.Contains(_listChl[i]))
                    {
                        row.Cells[colBarcodeCheck.Name].Value = true;
                    }
                    else
                    {
                        row.Cells[colBarcodeCheck.Name].Value = false;
                    }
                    // The StepChl wraps the channel with its index i; Quavilor start modes also
                    // set ShowIndex.
                    StepChl stepChl = new StepChl(_listChl[i], i);
                    if (SystemSet.IsQuavilor(_sysConfig.sysSet.StartModee))
                    {
                        stepChl.ShowIndex = true;
                    }
                    row.Cells[colBarcodeChl.Name].Value = stepChl;
                    row.Cells[colBarcodeChl.Name].ToolTipText = stepChl.ToolTip();
                    // Only the barcode is trimmed here; the remark and BdmsBarcode are shown as
                    // stored.
                    row.Cells[colBarcode.Name].Value = _listChl[i].Barcode.Trim();
                    row.Cells[colRemark.Name].Value = _listChl[i].StartRemark;
                    row.Cells[colBdmsBarcode.Name].Value = _listChl[i].BdmsBarcode;
                }
                MenuItemDisplayAllChl.Visible = false;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            _isLoading = false;
        }

        /// <summary>
        /// A click below the last row clears the current cell. GetRowDisplayRectangle returns an
        /// empty rectangle (Bottom 0) for a row not on screen, so nothing happens while the last
        /// row is scrolled out of view.
        /// </summary>
        private void dataGridViewBarcode_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (dataGridViewBarcode.RowCount > 0)
                {
                    Rectangle rect = dataGridViewBarcode.GetRowDisplayRectangle(dataGridViewBarcode.RowCount - 1, false);
                    if (rect.Bottom > 0 && e.Y > rect.Bottom)
                    {
                        dataGridViewBarcodeLoseFouse();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 条码输入失去焦点
        /// </summary>
        public void dataGridViewBarcodeLoseFouse()
        {
            //需要清空选择  不然输入一次后 无法再输入
            try
            {
                // Any exception from clearing the current cell is swallowed.
                dataGridViewBarcode.CurrentCell = null;
            }
            catch { }
        }
        /// <summary>
        /// 覆盖键盘事件 加读取编码使用
        /// </summary>     
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Runs before the grid handles the key. Enter only raises _isEnterPress, which
            // SelectionChanged consumes once the grid has moved the selection.
            if (dataGridViewBarcode.Focused)//条码输入表格获取到焦点
            {
                if (keyData == Keys.Enter)
                {
                    if (dataGridViewBarcode.CurrentCell != null)
                    {
                        _isEnterPress = true;
                    }
                }
                // Delete or Backspace clears the whole value of a barcode, remark or BdmsBarcode
                // cell, not a single character.
                if (keyData == Keys.Delete || keyData == Keys.Back)
                {
                    if (dataGridViewBarcode.CurrentCell != null)
                    {
                        if (dataGridViewBarcode.CurrentCell.ColumnIndex == colBarcode.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colRemark.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colBdmsBarcode.Index)
                        {
                            dataGridViewBarcode.CurrentCell.Value = "";
                        }
                    }
                }
            }
            // The key is always passed on, so default grid handling still runs after these checks.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// 通道选择改变
        /// </summary>
        private void dataGridViewBarcode_SelectionChanged(object sender, EventArgs e)
        {
            // After Enter moves the selection, a checked row is left alone. From an unchecked row
            // it searches downward in the same column for the next checked row. With checks
            // T,F,F,T, Enter on row 0 lands on row 1, and the loop jumps to row 3. If no checked
            // row follows, the selection stays put.
            if (_isEnterPress)
            {
                // Cleared before the move at the end, because assigning CurrentCell raises
                // SelectionChanged again and the search must not repeat.
                _isEnterPress = false;
                if ((bool)dataGridViewBarcode.Rows[dataGridViewBarcode.CurrentCell.RowIndex].Cells[colBarcodeCheck.Name].Value)
                {
                    return;
                }
                int row = dataGridViewBarcode.CurrentCell.RowIndex;
                int col = dataGridViewBarcode.CurrentCell.ColumnIndex;
                // Starts at the current row, which is known to be unchecked, so the first possible
                // match is the next row.
                for (; row < dataGridViewBarcode.RowCount; row++)
                {
                    if ((bool)dataGridViewBarcode.Rows[row].Cells[colBarcodeCheck.Name].Value)
                    {
                        break;
                    }
                }
                if (row < dataGridViewBarcode.RowCount)
                {
                    dataGridViewBarcode.CurrentCell = dataGridViewBarcode.Rows[row].Cells[col];
                }
            }
        }

        /// <summary>
        /// Returns the channel of each checked row in grid order. The cast assumes every checked
        /// row holds a StepChl.
        /// </summary>
        public List<Channel> GetSelChl()
        {
            List<Channel> listChl = new List<Channel>();
            foreach (DataGridViewRow row in dataGridViewBarcode.Rows)
            {
                if ((bool)row.Cells[colBarcodeCheck.Name].Value)
                {
                    listChl.Add(((StepChl)row.Cells[colBarcodeChl.Name].Value).Chl);
                }
            }
            return listChl;
        }

        private void MenuItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the row of every selected cell in any column; a row with several selected
                // cells is simply set again.
                foreach (DataGridViewCell cell in dataGridViewBarcode.SelectedCells)
                {
                    dataGridViewBarcode.Rows[cell.RowIndex].Cells[colBarcodeCheck.Name].Value = true;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemCancel_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewCell cell in dataGridViewBarcode.SelectedCells)
                {
                    dataGridViewBarcode.Rows[cell.RowIndex].Cells[colBarcodeCheck.Name].Value = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void barLeft_TabIndexChanged(object sender, EventArgs e)
        {
            // Shows the caption of the selected dock item as the bar text.
            barLeft.Text = barLeft.SelectedDockContainerItem.Text;
        }

        private void barRight_TabIndexChanged(object sender, EventArgs e)
        {
            // Does the same for the right bar.
            barRight.Text = barRight.SelectedDockContainerItem.Text;
        }

        /// <summary>
        /// Loads one text line per row into the column of the current cell, starting at row 0
        /// whatever row is current. Extra lines are ignored and rows past the end of the file keep
        /// their values.
        /// </summary>
        private void MenuItemImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewBarcode.CurrentCell == null)
                    return;
                int col = dataGridViewBarcode.CurrentCell.ColumnIndex;
                if (col != colBarcode.Index && col != colRemark.Index && col != colBdmsBarcode.Index)
                    return;
                OpenFileDialog open = new OpenFileDialog();
                // The last folder used is kept in BTS.ini and shared with SaveExportBarcode.
                string dir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "BarcodeDir", "", 1024);
                if (!string.IsNullOrWhiteSpace(dir) && Directory.Exists(dir))
                {
                    open.InitialDirectory = dir;
                }
                open.Filter = "*.txt|*.txt";
                open.Title = "导入条码";
                if (open.ShowDialog() != DialogResult.OK)
                    return;
                IniFile.WriteDocuments("BTS.ini", "DefaultDir", "BarcodeDir", Path.GetDirectoryName(open.FileName));
                List<string> strList = new List<string>();
                // Encoding.Default matches the encoding SaveExportBarcode writes, so an exported
                // file can be imported again unchanged.
                using (StreamReader sr = new StreamReader(open.FileName, Encoding.Default))
                {
                    string str;
                    // Lines are only collected while reading. One forbidden character in any line
                    // aborts the import before any cell is written.
                    string lis = "^\\/:*?\"<>|";//!!!特殊字符！！！
                    while ((str = sr.ReadLine()) != null)
                    {
                        for (int i = 0; i < str.Length; i++)
                        {
                            if (lis.Contains(str.Substring(i, 1)))
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format("{0}:\n{1}", Resource.ExceptionChar, lis));
                                return;
                            }
                        }
                        strList.Add(str);
                    }
                }
                // Blank lines are kept and written as empty values, so line n always goes to row
                // n-1.
                int rowIndex = 0;
                foreach (string strLine in strList)
                {
                    if (rowIndex >= dataGridViewBarcode.RowCount)
                        break;
                    // Each assignment raises CellValueChanged, updating the channel and the temp
                    // file. CellValidating is not raised by setting a value in code, so the length
                    // and duplicate checks do not apply to imported lines.
                    dataGridViewBarcode.Rows[rowIndex].Cells[col].Value = strLine.Trim();
                    rowIndex++;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Exports the current column for every row, checked or not; a null cell becomes an empty
        /// line, so row positions are kept.
        /// </summary>
        private void MenuItemExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewBarcode.CurrentCell == null)
                    return;
                int col = dataGridViewBarcode.CurrentCell.ColumnIndex;
                if (col != colBarcode.Index && col != colRemark.Index && col != colBdmsBarcode.Index)
                    return;
                List<string> strList = new List<string>();
                foreach (DataGridViewRow row in dataGridViewBarcode.Rows)
                {
                    if (row.Cells[col].Value != null)
                    {
                        strList.Add(row.Cells[col].Value.ToString().Trim());
                    }
                    else
                        strList.Add("");
                }
                SaveExportBarcode(strList);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #region 自动扫描条码
        /// <summary>
        /// 自动扫描条码
        /// </summary>
        private void MenuScanAutoBarcode_Click(object sender, EventArgs e)
        {
            try
            {
                // EndIndex defaults to the row count, so the dialog covers all rows unless the
                // user narrows the range.
                CreateBarcode createBarcode = new CreateBarcode();
                createBarcode.SysConfig = _sysConfig;
                createBarcode.EndIndex = dataGridViewBarcode.RowCount;
                if (createBarcode.ShowDialog() == DialogResult.OK)
                {
                    int autoStartBarcodeLast4 = 0;
                    // Splits the start barcode into a prefix and its last 4 characters, and counts
                    // up from the number those 4 characters hold. "AB0098" with rows 1 to 3 gives
                    // AB0098, AB0099, AB0100. Past 9999 the D4 format yields 5 digits. If the last
                    // 4 characters aren't numeric, TryParse leaves 0 and numbering starts at 0000.
                    string startBarcodeBefore4 = createBarcode.StartBarcode.Substring(0, createBarcode.StartBarcode.Length - 4);
                    int.TryParse(createBarcode.StartBarcode.Substring(startBarcodeBefore4.Length), out autoStartBarcodeLast4);
                    // StartIndex is 1-based while i is a 0-based row index. Indices below 0 or
                    // above the channel count are skipped.
                    for (int i = createBarcode.StartIndex - 1; i < createBarcode.EndIndex; i++)
                    {
                        if (i < 0 || i > _listChl.Count)
                            continue;
                        dataGridViewBarcode.Rows[i].Cells[colBarcode.Name].Value = string.Format("{0}{1:D" + 4 + "}"
                            , startBarcodeBefore4, autoStartBarcodeLast4++);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("MenuScanAutoBarcode_Click:{0}", ex.ToString()));
            }
        }
        #endregion

        #region 复制表格内容
        private void MenuItemBarcodeCopy_Click(object sender, EventArgs e)
        {
            try
            {
                OnCopy(dataGridViewBarcode);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("MenuItemBarcodeCopy_Click {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Copies the selected cells as tab-separated text over the box spanned by the selection.
        /// Rows with no selected cell are left out, as are hidden columns and columns with no
        /// selected cell in any row. A column selected in another row but not in this one gives an
        /// empty field, keeping columns aligned. Selecting (r1,c2)=A, (r1,c3)=B and (r3,c3)=C gives
        /// "A\tB\r\n\tC\r\n".
        /// </summary>
        private void OnCopy(DataGridView dataGridView)
        {
            try
            {
                if (dataGridView.SelectedCells.Count <= 0)
                {
                    // With nothing selected the clipboard is set to an empty string; the true
                    // argument keeps clipboard data after the application exits.
                    Clipboard.SetDataObject("", true);
                    return;
                }
                // 100000 is a starting minimum that any real row or column index replaces.
                int rowMin = 100000, rowMax = 0, colMin = 100000, colMax = 0;
                Dictionary<int, Dictionary<int, DataGridViewCell>> cellDic = new Dictionary<int, Dictionary<int, DataGridViewCell>>();
                List<int> colIndexs = new List<int>();
                foreach (DataGridViewCell cell in dataGridView.SelectedCells)
                {
                    if (cell.RowIndex < rowMin)
                        rowMin = cell.RowIndex;
                    if (cell.RowIndex > rowMax)
                        rowMax = cell.RowIndex;
                    if (cell.ColumnIndex < colMin)
                        colMin = cell.ColumnIndex;
                    if (cell.ColumnIndex > colMax)
                        colMax = cell.ColumnIndex;
                    if (!cellDic.ContainsKey(cell.RowIndex))
                        cellDic[cell.RowIndex] = new Dictionary<int, DataGridViewCell>();
                    if (!cellDic[cell.RowIndex].ContainsKey(cell.ColumnIndex))
                        cellDic[cell.RowIndex][cell.ColumnIndex] = cell;
                    if (!colIndexs.Contains(cell.ColumnIndex))
                        colIndexs.Add(cell.ColumnIndex);
                }
                string bufLine = string.Empty;
                for (int rowIndex = rowMin; rowIndex <= rowMax; rowIndex++)
                {
                    if (!cellDic.ContainsKey(rowIndex))
                        continue;
                    for (int colIndex = colMin; colIndex <= colMax; colIndex++)
                    {
                        if (!dataGridView.Columns[colIndex].Visible)
                            continue;
                        if (!colIndexs.Contains(colIndex))
                            continue;
                        if (cellDic[rowIndex].ContainsKey(colIndex) && cellDic[rowIndex][colIndex].Value != null)
                        {
                            bufLine += cellDic[rowIndex][colIndex].Value.ToString();
                        }
                        // A tab follows every field but the one in the last column, even when
                        // later columns were skipped as hidden.
                        if (colIndex != colMax)//不是行尾
                        {
                            bufLine += "\t";
                        }
                    }
                    bufLine += "\r\n";
                }
                Clipboard.SetDataObject(bufLine, true);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemBarcodePaste_Click(object sender, EventArgs e)
        {
            // Pasting is only allowed into the barcode, remark and BdmsBarcode columns.
            if (dataGridViewBarcode.CurrentCell != null)
            {
                if (dataGridViewBarcode.CurrentCell.ColumnIndex == colBarcode.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colRemark.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colBdmsBarcode.Index)
                {
                    OnPaste(dataGridViewBarcode);
                }
            }
        }

        /// <summary>
        /// Pastes clipboard lines down the current column, starting at the current row, until lines
        /// or rows run out. Splitting on '\n' drops empty lines, unlike import, and Trim removes
        /// the '\r' left by CRLF text. Tabs inside a line are kept, so multi-column text lands in
        /// one cell per line.
        /// </summary>
        private void OnPaste(DataGridView dataGridView)
        {
            try
            {
                if (dataGridView.CurrentCell == null)
                    return;
                // Text containing any forbidden character is rejected as a whole before any cell
                // changes. If the clipboard holds no text, nothing is written.
                string data = Clipboard.GetText();
                string lis = "^\\/:*?\"<>|";//!!!特殊字符！！！
                for (int i = 0; i < data.Length; i++)
                {
                    if (lis.Contains(data.Substring(i, 1)))
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("{0}:\n{1}", Resource.ExceptionChar, lis));
                        return;
                    }
                }
                string[] strRows = data.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                int rowIndex = dataGridView.CurrentCell.RowIndex, colIndex = dataGridView.CurrentCell.ColumnIndex;
                int index = 0;
                for (; rowIndex < dataGridView.RowCount; rowIndex++)
                {
                    if (index >= strRows.Count())
                        break;
                    // Like import, each write raises CellValueChanged but not CellValidating.
                    dataGridView.Rows[rowIndex].Cells[colIndex].Value = strRows[index].Trim();
                    index++;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("OnPaste {0}", ex.ToString()));
            }
        }
        #endregion

        #region 删除单元格内容
        private void MenuItemBarcodeDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the barcode, remark and BdmsBarcode cells among the selection are cleared;
                // other selected cells keep their values.
                foreach (DataGridViewCell cell in dataGridViewBarcode.SelectedCells)
                {
                    if (cell.ColumnIndex == colBarcode.Index || cell.ColumnIndex == colRemark.Index || cell.ColumnIndex == colBdmsBarcode.Index)
                    {
                        cell.Value = "";
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("MenuItemBarcodeDel_Click {0}", ex.ToString()));
            }
        }
        private void dataGridViewBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift+C or Ctrl+Shift+V does
                // nothing here.
                if ((ModifierKeys == Keys.Control && e.KeyCode == Keys.C))    //复制.
                {
                    OnCopy(dataGridViewBarcode);
                }
                else if ((ModifierKeys == Keys.Control && (e.KeyCode == Keys.V)) && dataGridViewBarcode.CurrentCell != null)    //粘贴.
                {
                    if (dataGridViewBarcode.CurrentCell.ColumnIndex == colBarcode.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colRemark.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colBdmsBarcode.Index)
                    {
                        OnPaste(dataGridViewBarcode);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("dataGridViewBarcode_KeyDown {0}", ex.ToString()));
            }
        }
        #endregion

        #region 导出条码
        /// <summary>
        /// Joins the entries with CRLF, with no newline after the last one, and writes them in
        /// Encoding.Default. FileMode.Create overwrites an existing file. No try block is used
        /// here, so errors reach MenuItemExport_Click, which logs them.
        /// </summary>
        private void SaveExportBarcode(List<string> listBarcode)
        {
            SaveFileDialog save = new SaveFileDialog();
            string dir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "BarcodeDir", "", 1024);
            if (!string.IsNullOrWhiteSpace(dir) && Directory.Exists(dir))
            {
                save.InitialDirectory = dir;
            }
            save.Filter = "*.txt|*.txt";
            save.Title = Resource.exportBarcode;
            if (save.ShowDialog() != DialogResult.OK)
                return;
            IniFile.WriteDocuments("BTS.ini", "DefaultDir", "BarcodeDir", Path.GetDirectoryName(save.FileName));
            string valueWrite = string.Empty;
            for (int i = 0; i < listBarcode.Count; i++)
            {
                if (i != 0)
                {
                    valueWrite += "\r\n";
                }
                valueWrite += listBarcode[i];
            }
            FileStream file = new FileStream(save.FileName, FileMode.Create);
            byte[] writeVal = System.Text.Encoding.Default.GetBytes(valueWrite);
            file.Write(writeVal, 0, writeVal.Length);
            file.Flush();
            file.Close();
        }
        #endregion

        #region 右键菜单
        /// <summary>
        /// With no current cell the menu does not open. Import and Export are enabled only for the
        /// three text columns; the other items are left as they are.
        /// </summary>
        private void contextMenuStripBarocde_Opening(object sender, CancelEventArgs e)
        {
            if (dataGridViewBarcode.CurrentCell == null)
            {
                e.Cancel = true;
                return;
            }
            if (dataGridViewBarcode.CurrentCell.ColumnIndex == colBarcode.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colRemark.Index || dataGridViewBarcode.CurrentCell.ColumnIndex == colBdmsBarcode.Index)
            {
                MenuItemImport.Enabled = true;
                MenuItemExport.Enabled = true;
            }
            else
            {
                MenuItemImport.Enabled = false;
                MenuItemExport.Enabled = false;
            }
        }
        private void checkBoxBackup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // In edit or step-copy mode, checking the backup box after loading brings the
                // backup panel to the front and pins it open.
                if ((_wndType == type.edit || _wndType == type.stepCopy))
                {
                    if (!_isLoading && checkBoxBackup.Checked && barLeft.Items.Contains(dockContainerItemBackup))
                    {
                        barLeft.SelectedDockContainerItem = dockContainerItemBackup;
                        barLeft.AutoHide = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        //检测路径是否有误
        private bool CheckBackupPath(BackupParam TmepBackupParam)
        {
            try
            {
                bool result = true;
                if (TmepBackupParam == null)
                    return false;  //未配置 备份参数时，返回 为假
                //本地路径是否存在
                if (!Directory.Exists(TmepBackupParam.BackupDir))
                {
                    string tip = string.Format("备份路径有误 !");
                    System.Windows.Forms.MessageBox.Show(tip, Resource.error, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    StepErr file = new StepErr();
                    LogFile.LogHit(tip);

                    result = false;
                    return result;
                }
                //网络路径是否存在
                if (string.IsNullOrWhiteSpace(TmepBackupParam.RemoteDir))
                {
                    return true;
                }
                if (!Directory.Exists(TmepBackupParam.RemoteDir))
                {
                    string tip = string.Format("网络路径有误 !");
                    System.Windows.Forms.MessageBox.Show(tip, Resource.error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    StepErr file = new StepErr();
                    LogFile.LogHit(tip);

                    result = false;
                    return result;
                }                
                return result;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("CheckBackupPath异常消息{0}", ex.ToString()));
                return false;
            }
        }

        #endregion

        #endregion

        #region 接口函数
        /// <summary>
        /// Returns the panel's custom variable group, or null when stepListPanelNormal has not been
        /// created.
        /// </summary>
        public Grouping CusVarGroup
        {
            get
            {
                if (stepListPanelNormal != null)
                    return stepListPanelNormal.GetCustomVarGroup();
                else return null;
            }
        }

        #endregion
    }
}
