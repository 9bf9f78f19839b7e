/*
 * A modal editor for a list of slope steps, each holding a start value, an end value and a rate,
 * shown in a 32-row grid with a line chart preview. The caller sets the units, ranges, edit mode,
 * type and count, fills the grid with SetSlopeItems, shows the form, and reads the rows back with
 * GetSlopeItems once the result is OK. Load turns the ranges into minimum start and end
 * magnitudes, which CheckRange enforces while cells are edited and again when OK is pressed. Grid
 * edits, the type, the count and the preview control all lead to RefreshCurver. The shared
 * _isSetting flag stops those redraws while values are filled in by code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Steps
{
    public partial class SlopeWnd : Form
    {
        /// <summary>
        /// Set while code writes to the count box or the grid, so that the ValueChanged,
        /// CellValueChanged and SetPulseIndex chains skip their redraws or autofill; SetSlopeItems
        /// draws once when it is done.
        /// </summary>
        private bool _isSetting = false;

        /// <summary>
        /// Only read in Load and btnOK_Click, so it must be set before the form is shown. When
        /// false, the grid, type and count are locked and OK closes without returning
        /// DialogResult.OK.
        /// </summary>
        private bool _enableEdit = true;
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        private Common.Unit.UnitIndex _voltUnit = Common.Unit.UnitIndex.mV;
        /// <summary>
        /// Write-only. Used in Load to scale the voltage minimum, in RefreshColHead for headers,
        /// and in RefreshCurver to convert values to mV for the rate.
        /// </summary>
        public Common.Unit.UnitIndex VoltUnit
        {
            set { _voltUnit = value; }
        }
        private Common.Unit.UnitIndex _currUnit = Common.Unit.UnitIndex.mA;
        /// <summary>
        /// Write-only. The current-side counterpart of VoltUnit, used in the same three places.
        /// </summary>
        public Common.Unit.UnitIndex CurrUnit
        {
            set { _currUnit = value; }
        }

        private double _minCurr;//最小电流，斜坡时起始值和结束值不能低于该值
        private double _minVolt;//最小电压，斜坡时起始值和结束值不能低于该值
        /// <summary>
        /// Type as the combo text. CheckRange, CheckStartAndEndValue and RefreshCurver read this
        /// back through GetTypeFromText, so the items added in Init must match SlopeStep.Text
        /// exactly.
        /// </summary>
        public string SlopeType
        {
            get { return comboBoxType.Text; }
            set { comboBoxType.Text = value; }
        }

        /// <summary>
        /// The setter raises _isSetting around the write. The TextChanged chain then moves the
        /// preview repeat count without drawing the chart.
        /// </summary>
        public string SlopeCount
        {
            get { return txtCount.Text; }
            set
            {
                _isSetting = true;
                txtCount.Text = value;
                _isSetting = false;
            }
        }

        private List<float> _listStepRange = new List<float>();
        /// <summary>
        /// Extra ranges that Load compares with CurrRange, keeping the smallest to derive the
        /// minimum current.
        /// </summary>
        public List<float> ListStepRange
        {
            get { return _listStepRange; }
            set { _listStepRange = value; }
        }

        private float _currRange = 1000f;
        public float CurrRange
        {
            get { return _currRange; }
            set { _currRange = value; }
        }

        private int _voltRange = 1000;
        /// <summary>
        /// Taken as millivolts in Load when the minimum voltage is worked out.
        /// </summary>
        public int VoltRange
        {
            get { return _voltRange; }
            set { _voltRange = value; }
        }


        /// <summary>
        /// Init runs before RefreshLanguage, and RefreshLanguage rewrites the start and end headers
        /// without units. Load therefore calls RefreshColHead again once the caller's units are
        /// known.
        /// </summary>
        public SlopeWnd()
        {
            InitializeComponent();
            this.Icon = Common.ProgramImage.Icon;

            Init();
            RefreshLanguage();
        }

        //刷新语言  
        private void RefreshLanguage()
        {
            // Replaces the designer's fixed captions with localized resource text.
            this.Text = Common.Resource.Resource.slope;
            lblType.Text = Common.Resource.Resource.slopeType;
            lblCount.Text = Common.Resource.Resource.slopeCount;
            lblPreview.Text = Common.Resource.Resource.preview;

            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;

            MenuItemInsert.Text = Common.Resource.Resource.insert;
            MenuItemDelete.Text = Common.Resource.Resource.delete;

            colIndex.HeaderText = Common.Resource.Resource.index;
            colStartValue.HeaderText = Common.Resource.Resource.startValue;
            colEndValue.HeaderText = Common.Resource.Resource.endValue;
            colSlope.HeaderText = string.Format("{0}(mA/s)", (object)Common.Resource.Resource.slopeCurr);
        }

        /// <summary>
        /// Item order gives the three types, and setting SelectedIndex to 0 fires
        /// SelectedIndexChanged, so the headers are built first for current.
        /// </summary>
        private void Init()
        {
            comboBoxType.Items.Add(Common.SlopeStep.Text(Common.SlopeStep.type.slopeCurr));
            comboBoxType.Items.Add(Common.SlopeStep.Text(Common.SlopeStep.type.slopeVolt));
            comboBoxType.Items.Add(Common.SlopeStep.Text(Common.SlopeStep.type.Ramp));
            comboBoxType.SelectedIndex = 0;

            //初始化为32行
            dataGridView1.RowCount = 32;
            // Row 0 starts editable and the other 31 rows are locked. SetPulseIndex unlocks the
            // value cells of the next row only after the row above has its start, end and slope.
            for (int i = 1; i < dataGridView1.RowCount; i++)
                dataGridView1.Rows[i].ReadOnly = true;
        }

        /// <summary>
        /// The minimum current is the smallest range among CurrRange and every ListStepRange entry,
        /// converted from A into the current unit. The minimum voltage is VoltRange converted from
        /// mV into the voltage unit. Both are then multiplied by 5/1000, i.e. 0.5%; a converted
        /// range of 1000 gives a minimum of 5.
        /// </summary>
        private void SlopeWnd_Load(object sender, EventArgs e)
        {
            _minCurr = Common.Unit.GetCurrRange(_currRange);
            foreach (float f in _listStepRange)
            {
                var dTmp = Common.Unit.GetCurrRange(f);
                if (dTmp < _minCurr)
                    _minCurr = dTmp;
            }            
            _minCurr = Common.SystemUnit.ToDisplayValue(Common.SystemUnit.ToBaseValue(_minCurr, Common.Unit.UnitIndex.A), _currUnit);
            _minCurr = _minCurr * 5 / 1000;

            _minVolt = Common.SystemUnit.ToDisplayValue(Common.SystemUnit.ToBaseValue(_voltRange, Common.Unit.UnitIndex.mV), _voltUnit);
            _minVolt = _minVolt * 5 / 1000;

            // Clears the default selection of the first row, so no row looks selected when the
            // form opens.
            dataGridView1.Rows[0].Selected = false;

            RefreshColHead();

            //只读
            if (!_enableEdit)
            { 
                // Locks the whole grid. The context menu is still bound, but it only shows and
                // changes rows.
                dataGridView1.ReadOnly = true;                
                comboBoxType.Enabled = false;
                txtCount.Enabled = false;
            }
        }

        /// <summary>
        /// The slope header always says mA/s or mV/s whatever the display unit. RefreshCurver makes
        /// up for this by scaling start and end values before dividing by the slope. The else
        /// branch serves Ramp, which shares the voltage units and relabels the count box.
        /// </summary>
        private void RefreshColHead()
        {
            if (comboBoxType.Text == Common.SlopeStep.Text(Common.SlopeStep.type.slopeCurr))
            {
                colStartValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.startValue, _currUnit);
                colEndValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.endValue, _currUnit);
                colSlope.HeaderText = string.Format("{0}(mA/s)", (object)Common.Resource.Resource.slopeCurr);
                chart1.Titles[0].Text = string.Format("{0}({1})/{2}(s)", Common.Resource.Resource.curr, _currUnit, Common.Resource.Resource.time);
                lblCount.Text = Common.Resource.Resource.slopeCount;
            }
            else if (comboBoxType.Text == Common.SlopeStep.Text(Common.SlopeStep.type.slopeVolt))
            {
                colStartValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.startValue, _voltUnit);
                colEndValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.endValue, _voltUnit);
                colSlope.HeaderText = string.Format("{0}(mV/s)", (object)Common.Resource.Resource.slopeVolt);
                chart1.Titles[0].Text = string.Format("{0}({1})/{2}(s)", Common.Resource.Resource.volt, _voltUnit, Common.Resource.Resource.time);
                lblCount.Text = Common.Resource.Resource.slopeCount;
            }
            else
            {
                colStartValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.startValue, _voltUnit);
                colEndValue.HeaderText = string.Format("{0}({1})", Common.Resource.Resource.endValue, _voltUnit);
                colSlope.HeaderText = string.Format("{0}(mV/s)", Common.Resource.Resource.Ramp);
                chart1.Titles[0].Text = string.Format("{0}({1})/{2}(s)", Common.Resource.Resource.volt, _voltUnit, Common.Resource.Resource.time);
                lblCount.Text = Common.Resource.Resource.rampNumbers;
            }
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshColHead();
        }

        /// <summary>
        /// Fired both by the spinner and by txtCount_TextChanged. While SlopeCount is being set by
        /// code it does nothing.
        /// </summary>
        private void numericUpDownPreview_ValueChanged(object sender, EventArgs e)
        {
            if (!_isSetting)
                RefreshCurver();
        }

        /// <summary>
        /// Checks run in order and the first failure shows a message and returns with the form
        /// still open. The order is: at least one complete row, a count, then per item a nonzero
        /// slope above 0.001, with start and end passing CheckRange silently. Ramp then needs a
        /// chain, and the other types need sane start and end pairs. Reported numbers are 1-based
        /// positions in GetSlopeItems' list, which skips incomplete rows, not grid row numbers.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                var type = Common.SlopeStep.GetTypeFromText(comboBoxType.Text);
                var listItem = GetSlopeItems();
                if (listItem.Count <= 0)
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.slopeValue));
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtCount.Text))
                {
                    MessageBox.Show(string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.slopeCount));
                    return;
                }

                //检查斜率是否为0
                for (int i = 0; i < listItem.Count; i++)
                {
                    var item = listItem[i];
                    if (Common.BTS.IsZero(item._slope))
                    {
                        if (type == Common.SlopeStep.type.slopeCurr)
                            MessageBox.Show(string.Format(Common.Resource.Resource1.canNotZero, Common.Resource.Resource.slopeCurr));
                        else if (type == Common.SlopeStep.type.slopeVolt)
                            MessageBox.Show(string.Format(Common.Resource.Resource1.canNotZero, Common.Resource.Resource.slopeVolt));
                        else
                            MessageBox.Show(string.Format(Common.Resource.Resource1.canNotZero, Common.Resource.Resource.Ramp));
                        return;
                    }
                    if (item._slope <= 0.001)//0.001斜率太小分辨不出来效果
                    {
                        if (type == Common.SlopeStep.type.slopeCurr)
                            MessageBox.Show(string.Format(Common.Resource.Resource1.slopeMustLargeThan, Common.Resource.Resource.slopeCurr));
                        else if (type == Common.SlopeStep.type.slopeVolt)
                            MessageBox.Show(string.Format(Common.Resource.Resource1.slopeMustLargeThan, Common.Resource.Resource.slopeVolt));
                        else
                            MessageBox.Show(string.Format(Common.Resource.Resource1.slopeMustLargeThan, Common.Resource.Resource.Ramp));
                        return;
                    }
                    if (!CheckRange(item._start, false))//检查除零点位置
                    {
                        if (type == Common.SlopeStep.type.slopeCurr)
                            MessageBox.Show(string.Format(Common.Resource.Resource1.StartCurrCannotLessThanRange5, i + 1));
                        else
                            MessageBox.Show(string.Format(Common.Resource.Resource1.StartVoltCannotLessThanRange5, i + 1));
                        return;
                    }
                    if (!CheckRange(item._end, false))//检查除零点位置
                    {
                        if (type == Common.SlopeStep.type.slopeCurr)
                            MessageBox.Show(string.Format(Common.Resource.Resource1.EndCurrCannotLessThanRange5, i + 1));
                        else
                            MessageBox.Show(string.Format(Common.Resource.Resource1.EndVoltCannotLessThanRange5, i + 1));
                        return;
                    }
                }

                // Ramp must form a closed loop of at least two items. Each start equals the
                // previous end, every slope equals the first, and the last end returns to the
                // first start. For example 0→5 then 5→0, both at rate 2, passes.
                if (type == Common.SlopeStep.type.Ramp)
                {
                    if (listItem.Count < 2)
                    {
                        MessageBox.Show(Common.Resource.Resource.slopeCountNotLessThen2);
                        return;
                    }
                    else
                    {
                        var dSlope = listItem[0]._slope;
                        for (int i = 1; i < listItem.Count; i++)
                        {
                            if (!Common.BTS.EqualValue(listItem[i - 1]._end, listItem[i]._start))
                            {
                                // The arguments are the item number whose start differs and the
                                // one before it, e.g. 3 and 2 for i = 2.
                                MessageBox.Show(string.Format(Common.Resource.Resource2.startNotEqualEnd, i + 1, i));
                                return;
                            }

                            if (!Common.BTS.EqualValue(dSlope, listItem[i]._slope))
                            {
                                MessageBox.Show(Common.Resource.Resource.slopeSame);
                                return;
                            }
                        }
                        //起始值末尾值相同
                        if (!Common.BTS.EqualValue(listItem[0]._start, listItem[listItem.Count - 1]._end))
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource2.startNotEqualEnd, 1, listItem.Count));
                            return;
                        }
                    }
                }
                else
                {
                    //检查起始值和结束值是否超过步长
                    for (int i = 0; i < listItem.Count; i++)
                    {
                        // Non-Ramp items must have start differing from end and the two on the
                        // same side of zero.
                        if (!CheckStartAndEndValue(listItem[i]._start, listItem[i]._end, false))
                        {
                            MessageBox.Show(string.Format(Common.Resource.Resource1.StartAndEndValueTip, i + 1));
                            return;
                        }
                    }
                }

                // In read-only mode the form closes without setting OK, so a caller checking for
                // OK treats it as not accepted.
                if (_enableEdit)
                    this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr(err.ToString());
                MessageBox.Show(err.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 序号
        /// </summary>
        private void SetPulseIndex(int nRow)
        {
            DataGridViewCell cellStart = dataGridView1.Rows[nRow].Cells[colStartValue.Name];
            DataGridViewCell cellEnd = dataGridView1.Rows[nRow].Cells[colEndValue.Name];
            DataGridViewCell cellSlope = dataGridView1.Rows[nRow].Cells[colSlope.Name];

            if (cellStart.Value == null || string.IsNullOrWhiteSpace(cellStart.Value.ToString()) ||
                cellEnd.Value == null || string.IsNullOrWhiteSpace(cellEnd.Value.ToString()) ||
                cellSlope.Value == null || string.IsNullOrWhiteSpace(cellSlope.Value.ToString()))
                return;

            dataGridView1.Rows[nRow].Cells[colIndex.Name].Value = (nRow + 1).ToString();
            // Row 31 has no next row to open.
            if ((nRow + 1) < dataGridView1.Rows.Count) //最后一行不设置为只读
            {
                dataGridView1.Rows[nRow + 1].Cells[colStartValue.Name].ReadOnly = false;
                dataGridView1.Rows[nRow + 1].Cells[colEndValue.Name].ReadOnly = false;
                dataGridView1.Rows[nRow + 1].Cells[colSlope.Name].ReadOnly = false;
            }

            if (!_isSetting)
                RefreshCurver();
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

        }

        /// <summary>
        /// Empty input is allowed. Anything else must be numeric, and e.Cancel keeps the editor
        /// open on bad input. Start and end are checked against the minimum with a message, and
        /// against the other value of the row if that one already holds a committed value.
        /// Exceptions, such as a stored partner value that double.Parse rejects, are only logged,
        /// and the edit then goes through.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;

                DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.EditedFormattedValue == null || string.IsNullOrWhiteSpace(cell.EditedFormattedValue.ToString()))
                    return;

                if (!Common.ValueValidate.IsNumber(cell.EditedFormattedValue.ToString()))
                {
                    MessageBox.Show(Common.Resource.Resource.inputFormatErr);
                    e.Cancel = true;
                    return;
                }

                //检查斜率是否为0
                if (e.ColumnIndex == colSlope.Index)
                {
                    double dSlope = double.Parse(cell.EditedFormattedValue.ToString());
                    if (Common.BTS.IsZero(dSlope))
                    {
                        MessageBox.Show(string.Format(Common.Resource.Resource1.canNotZero, colSlope.HeaderText));
                        e.Cancel = true;
                        return;
                    }
                    if (dSlope <= 0.001)//0.001斜率太小分辨不出来效果
                    {
                        MessageBox.Show(string.Format(Common.Resource.Resource1.slopeMustLargeThan, colSlope.HeaderText));
                        e.Cancel = true;
                        return;
                    }
                }
                else if (e.ColumnIndex == colStartValue.Index)
                {
                    double dStart = double.Parse(cell.EditedFormattedValue.ToString());
                    if (!CheckRange(dStart, true))//检查除零点位置
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (dataGridView1.Rows[e.RowIndex].Cells[colEndValue.Index].Value != null)
                    {
                        string strEnd = dataGridView1.Rows[e.RowIndex].Cells[colEndValue.Index].Value.ToString();
                        if (!string.IsNullOrWhiteSpace(strEnd))
                        {
                            double dEnd = double.Parse(strEnd);
                             if (!CheckStartAndEndValue(dStart, dEnd, true))
                             {
                                 e.Cancel = true;
                                 return;
                             }
                        }
                    }
                }
                else if (e.ColumnIndex == colEndValue.Index)
                {
                    double dEnd = double.Parse(cell.EditedFormattedValue.ToString());
                    if (!CheckRange(dEnd, true))//检查除零点位置
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (dataGridView1.Rows[e.RowIndex].Cells[colStartValue.Index].Value != null)
                    {
                        string strStart = dataGridView1.Rows[e.RowIndex].Cells[colStartValue.Index].Value.ToString();
                        if (!string.IsNullOrWhiteSpace(strStart))
                        {
                            double dStart = double.Parse(strStart);
                            if (!CheckStartAndEndValue(dStart, dEnd, true))
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// For current and voltage types a value fails when its magnitude is below the minimum from
        /// Load. With a minimum of 5, both -3 and 0 fail while -5 passes. Ramp and any other type
        /// always pass. bTip picks between a message box (cell edit) and a silent result (OK
        /// button).
        /// </summary>
        private bool CheckRange(double dValue, bool bTip)
        {
            var type = Common.SlopeStep.GetTypeFromText(SlopeType);
            if (type == Common.SlopeStep.type.slopeCurr)
            {
                if (Math.Abs(dValue) < _minCurr)
                {
                    if(bTip)
                        MessageBox.Show(Common.Resource.Resource.CurrCannotLessThan5);
                    return false;
                }
            }
            else if (type == Common.SlopeStep.type.slopeVolt)
            {
                if (Math.Abs(dValue) < _minVolt)
                {
                    if(bTip)
                        MessageBox.Show(Common.Resource.Resource.VoltCannotLessThan5);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Equal start and end fail for every type, using IsZero on the difference. Opposite signs
        /// fail except for Ramp: start -2 and end 3 give a product of -6 and fail. A zero on either
        /// side gives a product of 0 and passes this check, which leaves zero to CheckRange.
        /// </summary>
        private bool CheckStartAndEndValue(double dStart, double dEnd, bool bTip)
        {
            if (Common.BTS.IsZero(dStart - dEnd))
            {
                if (bTip)
                    MessageBox.Show(Common.Resource.Resource.startValueSameEnd);
                return false;
            }

            if ((Common.SlopeStep.GetTypeFromText(SlopeType) != Common.SlopeStep.type.Ramp) && (dStart * dEnd < 0))
            {
                if (bTip)
                    MessageBox.Show(Common.Resource.Resource.StartAndEndValueTip);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ramp autofill. When a start or end value is committed on row 1 or below and that row's
        /// slope is still empty, the slope is copied from the row above. Row 0 has no row above it.
        /// Column 0 is the index column, and changes to the slope column itself are ignored.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if(_isSetting)
                    return;
                
                if (e.RowIndex <= 0)
                    return;

                if (e.ColumnIndex <= 0)
                    return;

                if (e.ColumnIndex == colSlope.Index)
                    return;

                if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ||
                    string.IsNullOrWhiteSpace(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()))
                    return;

                if (dataGridView1.Rows[e.RowIndex].Cells[colSlope.Index].Value != null &&
                    !string.IsNullOrWhiteSpace(dataGridView1.Rows[e.RowIndex].Cells[colSlope.Index].Value.ToString()))
                    return;

                if (Common.SlopeStep.GetTypeFromText(comboBoxType.Text) == Common.SlopeStep.type.Ramp)
                {
                    //设置当前值
                    dataGridView1.Rows[e.RowIndex].Cells[colSlope.Index].Value = dataGridView1.Rows[e.RowIndex - 1].Cells[colSlope.Index].Value;
                }
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Header clicks and other negative indices are skipped. Otherwise any finished edit may
        /// complete the row and unlock the next.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            SetPulseIndex(e.RowIndex);
        }


        /// <summary>
        /// 预览
        /// </summary>
        private void RefreshCurver()
        {
            try
            {
                chart1.Series["Series1"].Points.Clear();
                var xValue = 0d;
                var listStart = new List<double>();
                var listEnd = new List<double>();
                var listTime = new List<double>();

                double dTmp;//将数据的起始值和结束值的单位换为斜率的单位
                // The unit scale ratio brings display values into mA or mV, the units shown in the
                // slope header.
                if (Common.SlopeStep.GetTypeFromText(SlopeType) == Common.SlopeStep.type.slopeCurr)
                    dTmp = Common.Unit.GetScale(_currUnit) / Common.Unit.GetScale(Common.Unit.UnitIndex.mA);
                else
                    dTmp = Common.Unit.GetScale(_voltUnit) / Common.Unit.GetScale(Common.Unit.UnitIndex.mV);

                var listItems = GetSlopeItems();
                //计算每个步骤执行时间
                foreach (var item in listItems)
                {
                    // A zero slope would divide by zero, so the step is left out of the preview.
                    if(Common.BTS.IsZero(item._slope))
                        continue;

                    listStart.Add(item._start);
                    listEnd.Add(item._end);
                    double dTime = Math.Abs(item._start - item._end) * dTmp / item._slope;
                    listTime.Add(Math.Round(dTime, 0, MidpointRounding.AwayFromZero));//四舍五入，不然追加的时候产生误差
                }

                for (int j = 0; j < numericUpDownPreview.Value; j++)
                {
                    for (int i = 0; i < listTime.Count; i++)
                    {
                        chart1.Series["Series1"].Points.AddXY(xValue, listStart[i]);
                        chart1.Series["Series1"].Points.AddXY(xValue + listTime[i], listEnd[i]);
                        xValue = xValue + listTime[i];
                    }
                }
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Walks the grid in row order and keeps only rows with index, start, end and slope all
        /// present, so gaps left by deletes or inserts are skipped. A value that fails TryParse
        /// becomes 0, which the slope checks in btnOK_Click then reject.
        /// </summary>
        public List<SlopeDisplayItem> GetSlopeItems()
        {
            var listItem = new List<SlopeDisplayItem>();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                DataGridViewCell cellIndex = row.Cells[colIndex.Name];
                if (cellIndex.Value == null || string.IsNullOrWhiteSpace(cellIndex.Value.ToString()))
                    continue;

                DataGridViewCell cellStart = row.Cells[colStartValue.Name];
                if (cellStart.Value == null || string.IsNullOrWhiteSpace(cellStart.Value.ToString()))
                    continue;
                
                DataGridViewCell cellEnd = row.Cells[colEndValue.Name];
                if (cellEnd.Value == null || string.IsNullOrWhiteSpace(cellEnd.Value.ToString()))
                    continue;
                
                DataGridViewCell cellSlope = row.Cells[colSlope.Name];
                if (cellSlope.Value == null || string.IsNullOrWhiteSpace(cellSlope.Value.ToString()))
                    continue;
    
                var item = new SlopeDisplayItem();
                double.TryParse(cellStart.Value.ToString(), out item._start);
                double.TryParse(cellEnd.Value.ToString(), out item._end);
                double.TryParse(cellSlope.Value.ToString(), out item._slope);

                listItem.Add(item);
            }

            return listItem;
        }

        /// <summary>
        /// Items beyond the 32 grid rows are dropped. _isSetting stops SetPulseIndex and
        /// CellValueChanged from redrawing or autofilling per row, so the chart is drawn once after
        /// the loop. SetPulseIndex opens each following row as the rows are filled.
        /// </summary>
        public void SetSlopeItems(List<SlopeDisplayItem> listItem)
        {
            _isSetting = true;
            for (int i = 0; i < listItem.Count; i++)
            {
                if (i >= dataGridView1.RowCount)
                    break;

                var row = dataGridView1.Rows[i];
                row.Cells[colStartValue.Name].Value = listItem[i]._start;
                row.Cells[colEndValue.Name].Value = listItem[i]._end;
                row.Cells[colSlope.Name].Value = listItem[i]._slope;
                row.Cells[colIndex.Name].Value = i + 1;

                SetPulseIndex(i);
            }
            _isSetting = false;

            RefreshCurver();
        }

        /// <summary>
        /// Closes the menu when no cell is current. Insert is disabled once the last grid row holds
        /// anything, because inserting removes the last row to stay at 32 and would lose that data.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if(dataGridView1.CurrentCell == null)
                {
                    e.Cancel = true;
                    return;
                }

                bool bMax = false;
                var row = dataGridView1.Rows[dataGridView1.RowCount - 1];
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value != null && !string.IsNullOrWhiteSpace(cell.Value.ToString()))
                    {
                        bMax = true;
                        break;
                    }
                }
                if (bMax)
                {
                    MenuItemInsert.Enabled = false;
                    MenuItemInsert.ToolTipText = Common.Resource.Resource.slopeMaxRow;
                }
                else
                {
                    MenuItemInsert.Enabled = true;
                    MenuItemInsert.ToolTipText = string.Empty;
                }
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr("contextMenuStrip1_Opening " + err.ToString());
            }
        }

        /// <summary>
        /// Returns the smallest row index among the selected cells, or 0 when nothing is selected.
        /// Rows 2 and 5 selected give 2.
        /// </summary>
        private int GetFristSelectRow()
        {
            int nRet = -1;
            foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
            {
                if (nRet == -1)
                    nRet = cell.RowIndex;
                else if (cell.RowIndex < nRet)
                    nRet = cell.RowIndex;
            }

            if (nRet < 0)
                nRet = 0;
            return nRet;
        }

        /// <summary>
        /// Inserts an empty row above the first selected row and shifts the numbered rows below it
        /// up by one: rows 1..3 with insertion at row 1 become 1, blank, 3, 4. The new row has no
        /// index, so GetSlopeItems skips it until an edit completes it. The last row is then
        /// removed to keep 32 rows, which contextMenuStrip1_Opening makes sure is empty.
        /// </summary>
        private void MenuItemInsert_Click(object sender, EventArgs e)
        {
            try
            {
                int nRow = GetFristSelectRow();

                dataGridView1.Rows.Insert(nRow, new DataGridViewRow());
                //计算后续序号
                for (int i = nRow + 1; i < dataGridView1.RowCount; i++)
                {
                    DataGridViewCell cell = dataGridView1.Rows[i].Cells[colIndex.Index];
                    if (cell.Value != null && !string.IsNullOrWhiteSpace(cell.Value.ToString()))
                        cell.Value = int.Parse(cell.Value.ToString()) + 1;
                }

                //删除最后一行
                dataGridView1.Rows.RemoveAt(dataGridView1.RowCount - 1);//删除最后一行
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr("MenuItemInsert_Click " + err.ToString());
            }
        }

        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                var listRows = new List<DataGridViewRow>();
                // The selected rows are copied first, because the selection changes as rows are
                // removed.
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    listRows.Add(row);
                }
                foreach (var row in listRows)
                {
                    dataGridView1.Rows.Remove(row);
                }

                // Blank rows are appended at the end to get back to 32. Each row that still has a
                // start, end or slope is then renumbered from its new position, and empty rows
                // lose their index. Deleting row 2 of 1..4 makes the old rows 3 and 4 into 2 and
                // 3.
                dataGridView1.RowCount = 32;
                //重新计算序号
                for (int i = 0; i < 32; i++)
                {
                    bool bSet = false;
                    var row = dataGridView1.Rows[i];
                    if (row.Cells[colStartValue.Index].Value != null && !string.IsNullOrWhiteSpace(row.Cells[colStartValue.Index].Value.ToString()))
                        bSet = true;
                    if (row.Cells[colEndValue.Index].Value != null && !string.IsNullOrWhiteSpace(row.Cells[colEndValue.Index].Value.ToString()))
                        bSet = true;
                    if (row.Cells[colSlope.Index].Value != null && !string.IsNullOrWhiteSpace(row.Cells[colSlope.Index].Value.ToString()))
                        bSet = true;

                    if (bSet)
                        row.Cells[colIndex.Index].Value = row.Index + 1;
                    else
                        row.Cells[colIndex.Index].Value = null;
                    RefreshCurver();
                }
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr("MenuItemDelete_Click " + err.ToString());
            }
        }

        /// <summary>
        /// The count sets how many times the preview repeats, capped at the spinner's Maximum of
        /// 1000, so "5000" shows 1000. A value below the spinner's Minimum, such as "0", makes
        /// NumericUpDown throw, and the exception is logged with the preview left unchanged. The
        /// change fires numericUpDownPreview_ValueChanged, which redraws unless SlopeCount is being
        /// set.
        /// </summary>
        private void txtCount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(txtCount.Text))
                {
                    var value = decimal.Parse(txtCount.Text);
                    if (value <= numericUpDownPreview.Maximum)
                        numericUpDownPreview.Value = value;
                    else
                        numericUpDownPreview.Value = numericUpDownPreview.Maximum;
                }
            }
            catch (Exception err)
            {
                Common.LogFile.LogErr(err.ToString());
            }
        }
    }
}
