/*
 * Edits one TelletiaPrtSafe in a borderless form. The left grid holds that record's condition
 * objects, at most one row per condition type. The right grid holds up to 24 named combined
 * expressions, each stored as a ConditionStep. Init must run first: it fixes the start mode and
 * the edit flag, which choose the type list for the drop-down and the number of condition rows.
 * SetValue then clears and refills both grids, and GetValue copies them back by matching each
 * listed type's display text. Double-clicking a value cell opens a dialog for that type and stores
 * its result in the cell, while the text boxes, the Add button and the shared delete menu build
 * and remove expressions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Resource;
using System.Linq;
using CommonCtrl;

namespace Steps.TelletiaProtect.N2Group
{
    public partial class N2Group : Form
    {
        //设置是否可以编辑
        private bool _enableEdit = true;
        //开始模式
        private SystemSet.StartMode _startMode;

        /// <summary>
        /// This panel edits one TelletiaPrtSafe record. SetValue loads its conditions and
        /// expressions into the two grids, and GetValue writes them back.
        /// </summary>
        public N2Group()
        {
            // RefreshLanguage writes into controls that exist only after InitializeComponent, so
            // the order matters; the resource texts replace the literal texts set by the designer.
            InitializeComponent();
            RefreshLanguage();
        }

        /// <summary>
        /// 刷新语言
        /// </summary>
        private void RefreshLanguage()
        {
            // Only display texts change here. Cell lookups elsewhere use the column Name values,
            // so they keep working whatever the headers say. colExpName and lblExpName share the
            // groupName text.
            this.colCndType.HeaderText = Resource.type;
            this.colDescrib.HeaderText = Resource.describe;
            this.colValue.HeaderText = Resource.value;

            lblExpName.Text = Resource.groupName;
            lblExp.Text = Resource.expressionGroup;
            txtGoto.HintText = Resource.doubleClickCheckGoto;
            btnAdd.Text = Resource.add;

            this.colExpIndex.HeaderText = Resource.index;
            this.colExpName.HeaderText = Resource.groupName;
            MenuItemDelete.Text = Resource.delete;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="bEnableEdit">设置是否可以编辑</param>
        /// <param name="startMode">开始模式</param>
        public void Init(bool bEnableEdit, SystemSet.StartMode startMode)
        {
            // Init has to run before SetValue or GetValue, because those rely on the rows and
            // drop-down items built here for the chosen mode.
            try
            {
                // The mode and the edit flag are stored before InitConditionCombBox and
                // InitDataGridViewRow run, because both read them to pick the type list. Called in
                // another order, the drop-down and the row count would follow the previous mode.
                this._startMode = startMode;
                //设置是否可以编辑
                _enableEdit = bEnableEdit;
                InitConditionCombBox();
                //初始化表格行
                InitDataGridViewRow();
                // In read-only mode the condition grid and the text boxes refuse input and Add is
                // disabled. The context menu, the description double-click and the goto picker
                // check _enableEdit themselves, so this flag is the one switch for the whole form.
                if (false == _enableEdit)
                {
                    dataGridViewCondition.ReadOnly = true;
                    txtExpName.ReadOnly = true;
                    txtExp.ReadOnly = true;
                    btnAdd.Enabled = false;
                    txtGoto.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. The form can then be left with an empty type list or
                // stale rows, and the caller gets no signal.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化表格行
        /// </summary>
        public void InitDataGridViewRow()
        {
            // Setting RowCount to 0 first drops every existing row and its values, so the rows
            // created next start empty. SetValue relies on this to clear whatever the previous
            // record left in the grid.
            dataGridViewCondition.RowCount=0;
            // The row count equals the number of items InitConditionCombBox puts into the type
            // drop-down for the same mode, so every listed type could take a row. Union drops
            // duplicates: with lists of 5 and 6 types sharing 3, the auto read-only view gets 8
            // rows. That case is tested first, so it takes precedence over IsCPief.
            if (this._startMode == SystemSet.StartMode.Auto && _enableEdit == false)
            {
                //初始化条件
                dataGridViewCondition.RowCount = ExpressionN2Group.Default10PPMGroupType.Union(ExpressionN2Group.DefaultN2GroupType).Count();
            }
            else if (SystemSet.IsCPief(this._startMode))
            {
                //初始化条件
                dataGridViewCondition.RowCount = ExpressionN2Group.Default10PPMGroupType.Count();
            }
            else
            {
                //初始化条件
                dataGridViewCondition.RowCount = ExpressionN2Group.DefaultN2GroupType.Count();
            }
            //初始化组合
            dataGridViewExpression.RowCount = 0;
            // The expression grid always has 24 slots. AddExpression fills the first empty slot
            // and fails when none is left, and SetExpression shows no more than this many.
            dataGridViewExpression.RowCount = 24;
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="safe">单元</param>
        /// <param name="nCurrRange">当前量程</param>
        public void SetValue(TelletiaPrtSafe safe, int nCurrRange)
        {
            // Errors are caught and logged here, including a row index that runs past the grid
            // when the record holds more conditions than rows were created. Rows filled before the
            // error keep their values, and SetExpression is then skipped.
            try
            {
                // Re-creating the rows also clears the cells of conditions this record lacks, so
                // nothing from an earlier record survives.
                InitDataGridViewRow();
                // This is the same three-way test as in InitDataGridViewRow and
                // InitConditionCombBox, in the same order. If one of the three changed without the
                // others, rows would carry type texts missing from the drop-down.
                if (this._startMode == SystemSet.StartMode.Auto && _enableEdit == false)
                {
                    //自动模式并且不可编辑是，显示所有条件
                    SetAllValue(safe, nCurrRange);
                }
                else if (SystemSet.IsCPief(this._startMode))
                {
                    // CPief modes load the FT and FP groups where the N2 path loads T and P.
                    Set10PPMValue(safe, nCurrRange);
                }
                else
                {
                    SetN2Value(safe, nCurrRange);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 设置CPief值
        /// </summary>
        private void Set10PPMValue(TelletiaPrtSafe safe, int nCurrRange)
        {
            // index is passed by reference through the helpers, so each one continues at the next
            // free row and the call order fixes the row order. Example: with only V1, V2 and I1
            // present, rows 0 to 2 are filled and index ends at 3; later rows stay empty for the
            // user to pick a type.
            int index=0;
            SetV(safe, ref index);
            SetI(safe, ref index);
            SetFT(safe, ref index);
            SetFP(safe, ref index);
            SetS(safe, ref index);

            //设置组合覆盖
            SetExpression(safe);
        }

        /// <summary>
        /// 设置N2值
        /// </summary>
        private void SetN2Value(TelletiaPrtSafe safe, int nCurrRange)
        {
            // Same order as the CPief path, with T and P in place of FT and FP.
            int index = 0;
            SetV(safe, ref index);
            SetI(safe, ref index);
            SetT(safe, ref index);
            SetP(safe, ref index);
            SetS(safe, ref index);

            //设置组合覆盖
            SetExpression(safe);
        }

        /// <summary>
        /// 设置全部值 自动模式并且不可编辑时
        /// </summary>
        /// <param name="safe">safe</param>
        ///  <param name="nCurrRange">当前量程</param>
        private void SetAllValue(TelletiaPrtSafe safe, int nCurrRange)
        {
            // The read-only auto view loads every group, FT and FP before T and P. Each row
            // carries its own type text, so the row order does not have to follow the order of the
            // drop-down items.
            int index=0;
            SetV(safe, ref index);
            SetI(safe, ref index);
            SetFT(safe, ref index);
            SetFP(safe, ref index);
            SetT(safe, ref index);
            SetP(safe, ref index);
            SetS(safe, ref index);

            // Expressions are loaded after the conditions and fill their own grid from slot 0.
            SetExpression(safe);
        }

        /// <summary>
        /// Each present condition takes the next row and is tagged with its type. V3_1 and V4 count
        /// as present only when their Time is non-zero; one with Time 0 gets no row, so GetValue
        /// later writes null to it if its type is among the drop-down items. V8, V9 and V10 are
        /// tagged NdVentValue, NdPressureValue and NdVentCondition, the same pairs GetValue's
        /// switch uses to write them back.
        /// </summary>
        private void SetV(TelletiaPrtSafe safe, ref int index)
        {
            if (null != safe.V1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V1, ExpressionN2Group.type.V1);
            }
            if (null != safe.V2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V2, ExpressionN2Group.type.V2);
            }
            if (null != safe.V3_1 && safe.V3_1.Time != 0)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V3_1, ExpressionN2Group.type.V3);
            }
            if (null != safe.V4 && safe.V4.Time != 0)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V4, ExpressionN2Group.type.V4);
            }
            if (null != safe.V5)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V5, ExpressionN2Group.type.V5);
            }
            if (null != safe.V6)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V6, ExpressionN2Group.type.V6);
            }
            if (null != safe.V7)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V7, ExpressionN2Group.type.V7);
            }
            //V8
            if (null != safe.V8)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V8, ExpressionN2Group.type.NdVentValue);
            }
            //V9
            if (null != safe.V9)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V9, ExpressionN2Group.type.NdPressureValue);
            }
            //V10
            if (null != safe.V10)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.V10, ExpressionN2Group.type.NdVentCondition);
            }
        }

        /// <summary>
        /// 设置I1条件
        /// </summary>
        /// <param name="safe"></param>
        /// <param name="index"></param>
        private void SetI(TelletiaPrtSafe safe, ref int index)
        {
            // I1 is shown under the ND35ValveOpen type, which GetValue and the double-click
            // handler map back to I1.
            if (null != safe.I1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.I1, ExpressionN2Group.type.ND35ValveOpen);
            }
        }

        /// <summary>
        /// T4, like V3_1 and V4, needs a non-zero Time to get a row; T1 to T3 only need to be
        /// non-null.
        /// </summary>
        private void SetT(TelletiaPrtSafe safe, ref int index)
        {
            if (null != safe.T1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.T1, ExpressionN2Group.type.T1);
            }
            if (null != safe.T2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.T2, ExpressionN2Group.type.T2);
            }
            if (null != safe.T3)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.T3, ExpressionN2Group.type.T3);
            }
            if (null != safe.T4 && safe.T4.Time != 0)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.T4, ExpressionN2Group.type.T4);
            }
        }

        /// <summary>
        /// Twenty slots in L, R, U, D order, numbered 1 to 5 within each letter. Every non-null
        /// slot takes the next row, so with only FTR3 and FTD1 present they fill two consecutive
        /// rows.
        /// </summary>
        private void SetFT(TelletiaPrtSafe safe, ref int index)
        {
            if (null != safe.FTL1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTL1, ExpressionN2Group.type.FTL1);
            }
            if (null != safe.FTL2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTL2, ExpressionN2Group.type.FTL2);
            }
            if (null != safe.FTL3)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTL3, ExpressionN2Group.type.FTL3);
            }
            if (null != safe.FTL4)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTL4, ExpressionN2Group.type.FTL4);
            }
            if (null != safe.FTL5)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTL5, ExpressionN2Group.type.FTL5);
            }
            if (null != safe.FTR1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTR1, ExpressionN2Group.type.FTR1);
            }
            if (null != safe.FTR2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTR2, ExpressionN2Group.type.FTR2);
            }
            if (null != safe.FTR3)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTR3, ExpressionN2Group.type.FTR3);
            }
            if (null != safe.FTR4)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTR4, ExpressionN2Group.type.FTR4);
            }
            if (null != safe.FTR5)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTR5, ExpressionN2Group.type.FTR5);
            }
            if (null != safe.FTU1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTU1, ExpressionN2Group.type.FTU1);
            }
            if (null != safe.FTU2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTU2, ExpressionN2Group.type.FTU2);
            }
            if (null != safe.FTU3)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTU3, ExpressionN2Group.type.FTU3);
            }
            if (null != safe.FTU4)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTU4, ExpressionN2Group.type.FTU4);
            }
            if (null != safe.FTU5)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTU5, ExpressionN2Group.type.FTU5);
            }
            if (null != safe.FTD1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTD1, ExpressionN2Group.type.FTD1);
            }
            if (null != safe.FTD2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTD2, ExpressionN2Group.type.FTD2);
            }
            if (null != safe.FTD3)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTD3, ExpressionN2Group.type.FTD3);
            }
            if (null != safe.FTD4)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTD4, ExpressionN2Group.type.FTD4);
            }
            if (null != safe.FTD5)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FTD5, ExpressionN2Group.type.FTD5);
            }
        }

        /// <summary>
        /// The five FP slots follow the FT slots in CPief and auto read-only loads, each taking a
        /// row when non-null.
        /// </summary>
        private void SetFP(TelletiaPrtSafe safe, ref int index)
        {
            if (null != safe.FP1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FP1, ExpressionN2Group.type.FP1);
            }
            if (null != safe.FP2)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FP2, ExpressionN2Group.type.FP2);
            }
            if (null != safe.FP3)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FP3, ExpressionN2Group.type.FP3);
            }
            if (null != safe.FP4)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FP4, ExpressionN2Group.type.FP4);
            }
            if (null != safe.FP5)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.FP5, ExpressionN2Group.type.FP5);
            }
        }

        /// <summary>
        /// P2 needs a non-zero Time, as T4 does; P1 only needs to be non-null.
        /// </summary>
        private void SetP(TelletiaPrtSafe safe, ref int index)
        {
            if (null != safe.P1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.P1, ExpressionN2Group.type.P1);
            }
            if (null != safe.P2 && safe.P2.Time != 0)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.P2, ExpressionN2Group.type.P2);
            }
        }

        private void SetS(TelletiaPrtSafe safe, ref int index)
        {
            if (null != safe.S1)
            {
                SetValue(dataGridViewCondition.Rows[index++], safe.S1, ExpressionN2Group.type.S1);
            }
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="s">条件值</param>
        /// <param name="t">类型</param>
        private void SetValue(DataGridViewRow row, SecondGroupBase s, ExpressionN2Group.type t)
        {
            // The type cell gets the display text, not the enum, because the combo column's items
            // are texts. The text must equal one of those items; GetValue, the drop-down pruning
            // and the double-click handler compare it as a string or turn it back with TextToType.
            row.Cells[this.colCndType.Name].Value = ExpressionN2Group.Text(t);
            row.Cells[this.colDescrib.Name].Value = ExpressionN2Group.Tip(t);
            // The value cell holds the condition object itself, which GetValue and the edit
            // dialogs read back with an as cast. The tooltip is computed once here and has to be
            // refreshed whenever the object is replaced, as each OnEdit method does.
            row.Cells[this.colValue.Name].Value = s;
            row.Cells[this.colValue.Name].ToolTipText = s.ToolTip();
        }

        /// <summary>
        /// 设置组合
        /// </summary>
        /// <param name="safe"></param>
        private void SetExpression(TelletiaPrtSafe safe)
        {
            // Only as many slots as the grid has are filled: a list of 30 shows its first 24. The
            // index column counts from 1, so slot 0 shows 1. GetValue rebuilds ListN2Group from
            // the grid, so only what is shown here survives a load followed by a save.
            int count = Math.Min(safe.ListN2Group.Count, this.dataGridViewExpression.RowCount);
            for (int i = 0; i < count; i++)
            {
                DataGridViewRow gridViewRow = this.dataGridViewExpression.Rows[i];
                gridViewRow.Cells[this.colExpIndex.Index].Value = gridViewRow.Index + 1;
                gridViewRow.Cells[this.colExpName.Index].Value = safe.ListN2Group[i];
                gridViewRow.Cells[this.colExpName.Index].ToolTipText = safe.ListN2Group[i].ToolTip();
            }
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="safe"></param>
        public void GetValue(TelletiaPrtSafe safe)
        {
            // The loop runs over the column's items rather than over the rows, so it covers
            // exactly the types of the current mode. The pruning in EditingControlShowing removes
            // entries from the editing control's own list, not from these items. GetValue has no
            // catch, so exceptions reach the caller.
            foreach (object cndType in colCndType.Items)
            {
                // Every type of the mode's list is assigned: from the row that holds its text, or,
                // when no row holds it (its row was deleted or given another type), from an empty
                // cell, so that its condition is cleared. Types outside the list keep whatever
                // value safe already had.
                DataGridViewRow row = dataGridViewCondition.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => cndType.Equals(r.Cells[colCndType.Name].Value));
                // The type is recovered from its display text, so Text and TextToType must
                // round-trip for every type listed.
                ExpressionN2Group.type t = ExpressionN2Group.TextToType(cndType.ToString());
                DataGridViewCell valueCell = null != row ? row.Cells[colValue.Name] : new DataGridViewTextBoxCell();
                // Each case casts to the class that the matching OnEdit dialog stores. A value of
                // another class, or no value, casts to null and clears the property. Types without
                // a case fall to default and leave safe unchanged.
                switch (t)
                {
                    case ExpressionN2Group.type.V1:
                        safe.V1 = valueCell.Value as SecondGroupV1;
                        break;
                    case ExpressionN2Group.type.V2:
                        safe.V2 = valueCell.Value as SecondGroupV2;
                        break;
                    case ExpressionN2Group.type.V3:
                        safe.V3_1 = valueCell.Value as SecondGroupV3;
                        break;
                    case ExpressionN2Group.type.V4:
                        safe.V4 = valueCell.Value as SecondGroupV4;
                        break;
                    case ExpressionN2Group.type.V5:
                        safe.V5 = valueCell.Value as SecondGroupV5;
                        break;
                    case ExpressionN2Group.type.V6:
                        safe.V6 = valueCell.Value as SecondGroupV6;
                        break;
                    case ExpressionN2Group.type.V7:
                        safe.V7 = valueCell.Value as SecondGroupV7;
                        break;
                    // The three Nd types write V8, V9 and V10, the reverse of the tagging in SetV.
                    case ExpressionN2Group.type.NdVentValue:
                        safe.V8 = valueCell.Value as SecondGroupV8;
                        break;
                    case ExpressionN2Group.type.NdPressureValue:
                        safe.V9 = valueCell.Value as SecondGroupV9;
                        break;
                    case ExpressionN2Group.type.NdVentCondition:
                        safe.V10 = valueCell.Value as SecondGroupV10;
                        break;
                    case ExpressionN2Group.type.ND35ValveOpen:
                        safe.I1 = valueCell.Value as SecondGroupI1;
                        break;
                    case ExpressionN2Group.type.T1:
                        safe.T1 = valueCell.Value as SecondGroupT1;
                        break;
                    case ExpressionN2Group.type.T2:
                        safe.T2 = valueCell.Value as SecondGroupT2;
                        break;
                    case ExpressionN2Group.type.T3:
                        safe.T3 = valueCell.Value as SecondGroupT3;
                        break;
                    case ExpressionN2Group.type.T4:
                        safe.T4 = valueCell.Value as SecondGroupT4;
                        break;
                    case ExpressionN2Group.type.P1:
                        safe.P1 = valueCell.Value as SecondGroupP1;
                        break;
                    case ExpressionN2Group.type.P2:
                        safe.P2 = valueCell.Value as SecondGroupP2;
                        break;
                    case ExpressionN2Group.type.S1:
                        safe.S1 = valueCell.Value as SecondGroupS1;
                        break;
                    // FT slots share three value classes: 1 and 2 use FT1, 3 uses FT3, and 4 and 5
                    // use FT4. The FP cases below split the same way, matching OnEditFT1/FT3/FT4
                    // and OnEditFP1/FP3/FP4.
                    case ExpressionN2Group.type.FTL1:
                        safe.FTL1 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTL2:
                        safe.FTL2 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTL3:
                        safe.FTL3 = valueCell.Value as SecondGroupFT3;
                        break;
                    case ExpressionN2Group.type.FTL4:
                        safe.FTL4 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTL5:
                        safe.FTL5 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTR1:
                        safe.FTR1 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTR2:
                        safe.FTR2 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTR3:
                        safe.FTR3 = valueCell.Value as SecondGroupFT3;
                        break;
                    case ExpressionN2Group.type.FTR4:
                        safe.FTR4 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTR5:
                        safe.FTR5 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTU1:
                        safe.FTU1 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTU2:
                        safe.FTU2 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTU3:
                        safe.FTU3 = valueCell.Value as SecondGroupFT3;
                        break;
                    case ExpressionN2Group.type.FTU4:
                        safe.FTU4 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTU5:
                        safe.FTU5 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTD1:
                        safe.FTD1 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTD2:
                        safe.FTD2 = valueCell.Value as SecondGroupFT1;
                        break;
                    case ExpressionN2Group.type.FTD3:
                        safe.FTD3 = valueCell.Value as SecondGroupFT3;
                        break;
                    case ExpressionN2Group.type.FTD4:
                        safe.FTD4 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FTD5:
                        safe.FTD5 = valueCell.Value as SecondGroupFT4;
                        break;
                    case ExpressionN2Group.type.FP1:
                        safe.FP1 = valueCell.Value as SecondGroupFP1;
                        break;
                    case ExpressionN2Group.type.FP2:
                        safe.FP2 = valueCell.Value as SecondGroupFP1;
                        break;
                    case ExpressionN2Group.type.FP3:
                        safe.FP3 = valueCell.Value as SecondGroupFP3;
                        break;
                    case ExpressionN2Group.type.FP4:
                        safe.FP4 = valueCell.Value as SecondGroupFP4;
                        break;
                    case ExpressionN2Group.type.FP5:
                        safe.FP5 = valueCell.Value as SecondGroupFP4;
                        break;
                    default:
                        break;
                }
            }

            //!清除掉原组合表达式
            //把DataGridView中的组合表达式赋值safe
            safe.ListN2Group.Clear();
            // The list is rebuilt in grid order from the slots that hold a ConditionStep; empty
            // slots are skipped, so a gap anywhere in the grid leaves no hole in the list. What is
            // added is the result of Clone, not the object held by the cell.
            foreach (DataGridViewRow row in dataGridViewExpression.Rows)
            {
                ConditionStep step = row.Cells[colExpName.Index].Value as ConditionStep;
                if (step != null)
                {
                    safe.ListN2Group.Add(step.Clone());
                }
            }
        }

        /// <summary>
        /// The grid raises DataError for cell values it cannot handle, such as a type text that is
        /// not among colCndType's items. Without a handler it shows its own error dialog; this
        /// empty handler drops those errors.
        /// </summary>
        private void dataGridViewCondition_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// 表格鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewCondition_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //!控件中没有数据时点击空白区域（通过清楚行的选择来屏蔽功能）
                if (this.dataGridViewCondition.RowCount > 0)
                {
                    // GetRowDisplayRectangle returns an empty rectangle when the last row is
                    // scrolled out of view; Bottom is then 0 and nothing happens. Example: a
                    // visible last row ending at Bottom 200 and a click at e.Y 250 mean the click
                    // fell on the blank area below the rows.
                    var rectangle = this.dataGridViewCondition.GetRowDisplayRectangle(this.dataGridViewCondition.RowCount - 1, false);
                    if (rectangle.Bottom > 0 && e.Y > rectangle.Bottom)
                    {
                        // Clearing CurrentCell leaves no current row, so a click on the blank area
                        // does not keep the last row selected for later actions.
                        this.dataGridViewCondition.CurrentCell = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化条件下拉框
        /// </summary>
        private void InitConditionCombBox()
        {
            // The columns are scanned for the combo column that is colCndType, and only its items
            // are rebuilt. Clearing first keeps a repeated Init from doubling the list.
            foreach (DataGridViewColumn item in dataGridViewCondition.Columns)
            {
                DataGridViewComboBoxColumn combColumn = item as DataGridViewComboBoxColumn;
                if (null != combColumn)
                {
                    if (combColumn.Index == colCndType.Index)
                    {
                        combColumn.Items.Clear();
                        // In auto read-only mode the 10PPM types are listed first, followed by
                        // each N2 type not already listed. This is the same set that Union counts
                        // in InitDataGridViewRow, so items and rows agree. The Contains check
                        // keeps a shared type from being listed twice.
                        if (_enableEdit == false && this._startMode == SystemSet.StartMode.Auto)
                        {
                            foreach (ExpressionN2Group.type type in ExpressionN2Group.Default10PPMGroupType)
                            {
                                combColumn.Items.Add(ExpressionN2Group.Text(type));
                            }
                            foreach (ExpressionN2Group.type type in ExpressionN2Group.DefaultN2GroupType)
                            {
                                if (false == ExpressionN2Group.Default10PPMGroupType.Contains(type))
                                {
                                    combColumn.Items.Add(ExpressionN2Group.Text(type));
                                }
                            }
                        }
                        else if (SystemSet.IsCPief(this._startMode))
                        {
                            foreach (ExpressionN2Group.type type in ExpressionN2Group.Default10PPMGroupType)
                            {
                                combColumn.Items.Add(ExpressionN2Group.Text(type));
                            }
                        }
                        else
                        {
                            foreach (ExpressionN2Group.type type in ExpressionN2Group.DefaultN2GroupType)
                            {
                                combColumn.Items.Add(ExpressionN2Group.Text(type));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 编辑控件显示事件(用于实现下拉框的下拉选择功能)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewCondition_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only the type column's combo is adjusted; other editing controls, and combo
                // cells in other columns, pass through unchanged.
                if (this.dataGridViewCondition.CurrentCell is DataGridViewComboBoxCell == false)
                {
                    return;
                }
                if (this.colCndType.Index != dataGridViewCondition.CurrentCell.ColumnIndex)
                {
                    return;
                }

                // Every type already set in another row is removed from this editing control's
                // list, so a type can occupy only one row. That is what lets GetValue match each
                // type to a single row with FirstOrDefault. The current row is skipped so its own
                // type stays selectable, and empty or blank cells are skipped because they name no
                // type.
                ComboBox comboBox = (ComboBox)e.Control;
                foreach (DataGridViewRow row in this.dataGridViewCondition.Rows)
                {
                    if (row.Cells[this.colCndType.Name].Value == null)
                    {
                        continue;
                    }
                    if (row.Index == this.dataGridViewCondition.CurrentCell.RowIndex)
                    {
                        continue;
                    }
                    var str = row.Cells[this.colCndType.Name].Value.ToString();
                    if (string.IsNullOrWhiteSpace(str))
                    {
                        continue;
                    }
                    comboBox.Items.Remove(str);
                }
                // The grid can show the same editing control again for later edits. Detaching
                // before attaching keeps a single subscription, so the handler runs once per
                // change.
                comboBox.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
                comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        //! 注： SelectedIndexChanged事件在以下情况发生下发生
        //! 1.当用户通过键盘更改 DataGridViewComboBoxCell 的值时发生
        //! 2.选择了新项，则即使在用户提交新值之前也会发生 SelectedIndexChanged
        //! 具体情况是：点击单元格（选择一行，显示一个下拉框），再点击下拉框（可以使用键盘的上下回车，或鼠标的点击来改变值），在下拉框下拉状态中可以触发此事件（先注册，再触发此事件）
        //! 再点击其他任意单元格，触发单元格值改变事件
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cbx = (ComboBox)sender;
                // CurrentCell is the cell whose editing control raised the event, so its row is
                // the one updated below.
                int columnIndex = this.dataGridViewCondition.CurrentCell.ColumnIndex;
                int rowIndex = this.dataGridViewCondition.CurrentCell.RowIndex;

                if (this.colCndType.Index == this.dataGridViewCondition.Columns[columnIndex].Index)
                {
                    // cbx.Text is the selection not yet committed, and the cell Value still holds
                    // the committed text, so a difference means the user picked another type.
                    string strCell = cbx.Text;
                    string strValue = string.Empty;
                    //当前单元格的值如果没有值，值就是null
                    if (this.dataGridViewCondition.CurrentCell.Value != null)
                    {
                        strValue = this.dataGridViewCondition.CurrentCell.Value.ToString();
                    }
                    if (strCell != strValue)
                    {
                        // Changing the type drops the row's condition object and its tooltip,
                        // because an object of the old type's class cannot serve the new type; the
                        // description is then refilled from the new type's tip. Example: if a V1
                        // row is switched to T1, it ends with T1's tip and no value, and GetValue
                        // writes null to both V1 and T1 until the value is edited.
                        this.dataGridViewCondition.Rows[rowIndex].Cells[this.colDescrib.Index].Value = null;
                        this.dataGridViewCondition.Rows[rowIndex].Cells[this.colValue.Index].Value = null;
                        //清除原来的tooltip
                        this.dataGridViewCondition.Rows[rowIndex].Cells[this.colValue.Index].ToolTipText = string.Empty;
                        ExpressionN2Group.type t = ExpressionN2Group.TextToType(strCell);
                        this.dataGridViewCondition.Rows[rowIndex].Cells[this.colDescrib.Index].Value = ExpressionN2Group.Tip(t);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 所有单元格的双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewCondition_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report negative indices and are ignored. Rows with no type, or with
                // a text that maps to None, have nothing to edit.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }
                DataGridViewCell cndTypeCell = this.dataGridViewCondition.Rows[e.RowIndex].Cells[this.colCndType.Index];
                if (cndTypeCell.Value == null)
                {
                    return;
                }
                ExpressionN2Group.type t = ExpressionN2Group.TextToType(cndTypeCell.Value.ToString());
                if (t == ExpressionN2Group.type.None)
                {
                    return;
                }

                //校验单元格
                if (e.ColumnIndex == this.colValue.Index)
                {
                    // The value column opens the dialog for the row's value class. FT and FP slots
                    // also pass their own name, because one dialog class serves several slots:
                    // FTL1, FTL2, FTR1 and the other 1 and 2 slots all use the FT1 dialog.
                    switch (t)
                    {
                        case ExpressionN2Group.type.V1:
                            OnEditV1(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.V2:
                            OnEditV2(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.V3:
                            OnEditV3(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.V4:
                            OnEditV4(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.V5:
                            OnEditV5(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.V6:
                            OnEditV6(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.V7:
                            OnEditV7(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.NdVentValue:
                            OnEditV8(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.NdPressureValue:
                            OnEditV9(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.NdVentCondition:
                            OnEditV10(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.ND35ValveOpen:
                            OnEditI1(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.T1:
                            OnEditT1(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.T2:
                            OnEditT2(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.T3:
                            OnEditT3(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.T4:
                            OnEditT4(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.P1:
                            OnEditP1(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.P2:
                            OnEditP2(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.S1:
                            OnEditS1(e.RowIndex);
                            break;
                        case ExpressionN2Group.type.FTL1:
                            OnEditFT1(e.RowIndex, "FTL1");
                            break;
                        case ExpressionN2Group.type.FTL2:
                            OnEditFT1(e.RowIndex, "FTL2");
                            break;
                        case ExpressionN2Group.type.FTL3:
                            OnEditFT3(e.RowIndex, "FTL3");
                            break;
                        case ExpressionN2Group.type.FTL4:
                            OnEditFT4(e.RowIndex, "FTL4");
                            break;
                        case ExpressionN2Group.type.FTL5:
                            OnEditFT4(e.RowIndex, "FTL5");
                            break;
                        case ExpressionN2Group.type.FTR1:
                            OnEditFT1(e.RowIndex, "FTR1");
                            break;
                        case ExpressionN2Group.type.FTR2:
                            OnEditFT1(e.RowIndex, "FTR2");
                            break;
                        case ExpressionN2Group.type.FTR3:
                            OnEditFT3(e.RowIndex, "FTR3");
                            break;
                        case ExpressionN2Group.type.FTR4:
                            OnEditFT4(e.RowIndex, "FTR4");
                            break;
                        case ExpressionN2Group.type.FTR5:
                            OnEditFT4(e.RowIndex, "FTR5");
                            break;
                        case ExpressionN2Group.type.FTU1:
                            OnEditFT1(e.RowIndex, "FTU1");
                            break;
                        case ExpressionN2Group.type.FTU2:
                            OnEditFT1(e.RowIndex, "FTU2");
                            break;
                        case ExpressionN2Group.type.FTU3:
                            OnEditFT3(e.RowIndex, "FTU3");
                            break;
                        case ExpressionN2Group.type.FTU4:
                            OnEditFT4(e.RowIndex, "FTU4");
                            break;
                        case ExpressionN2Group.type.FTU5:
                            OnEditFT4(e.RowIndex, "FTU5");
                            break;
                        case ExpressionN2Group.type.FTD1:
                            OnEditFT1(e.RowIndex, "FTD1");
                            break;
                        case ExpressionN2Group.type.FTD2:
                            OnEditFT1(e.RowIndex, "FTD2");
                            break;
                        case ExpressionN2Group.type.FTD3:
                            OnEditFT3(e.RowIndex, "FTD3");
                            break;
                        case ExpressionN2Group.type.FTD4:
                            OnEditFT4(e.RowIndex, "FTD4");
                            break;
                        case ExpressionN2Group.type.FTD5:
                            OnEditFT4(e.RowIndex, "FTD5");
                            break;
                        case ExpressionN2Group.type.FP1:
                            OnEditFP1(e.RowIndex, "FP1");
                            break;
                        case ExpressionN2Group.type.FP2:
                            OnEditFP1(e.RowIndex, "FP2");
                            break;
                        case ExpressionN2Group.type.FP3:
                            OnEditFP3(e.RowIndex, "FP3");
                            break;
                        case ExpressionN2Group.type.FP4:
                            OnEditFP4(e.RowIndex, "FP4");
                            break;
                        case ExpressionN2Group.type.FP5:
                            OnEditFP4(e.RowIndex, "FP5");
                            break;
                        default:
                            break;
                    }
                }
                else if (e.ColumnIndex == this.colDescrib.Index)
                {
                    // Double-clicking the description inserts the type's text into the expression
                    // box. The type column reacts to neither branch; it is edited through its
                    // drop-down.
                    if (t != ExpressionN2Group.type.None)
                    {
                        OnDoubleClickCnd(t);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 修改v1
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV1(int nRowIndex)
        {
            // The dialog gets _enableEdit so it can show the value read-only. It is preset only
            // when the cell already holds a SecondGroupV1; for an empty cell the dialog keeps
            // whatever Value it starts with.
            N2GroupV1 frm = new N2GroupV1();
            frm.EnableEdit = _enableEdit;
            SecondGroupV1 v1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV1;
            if (v1 != null)
            {
                frm.Value = v1;
            }
            // Cancel leaves the cell as it was. OK stores frm.Value and rebuilds the tooltip from
            // it, and that object is what GetValue later writes to safe.V1.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改v2
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV2(int nRowIndex)
        {
            // Same pattern as OnEditV1, for SecondGroupV2. The cell must keep holding a
            // SecondGroupV2, or GetValue's cast would clear safe.V2.
            N2GroupV2 frm = new N2GroupV2();
            frm.EnableEdit = _enableEdit;
            SecondGroupV2 v2 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV2;
            if (v2 != null)
            {
                frm.Value = v2;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V3
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV3(int nRowIndex)
        {
            // Same pattern for V3. The object edited here is written back to safe.V3_1, not to a
            // property named V3.
            N2GroupV3 frm = new N2GroupV3();
            frm.EnableEdit = _enableEdit;
            SecondGroupV3 v3 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV3;
            if (v3 != null)
            {
                frm.Value = v3;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V4
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV4(int nRowIndex)
        {
            // Same pattern for V4. The object stored here is what SetV later tests for a non-zero
            // Time when the record is loaded again.
            N2GroupV4 frm = new N2GroupV4();
            frm.EnableEdit = _enableEdit;
            SecondGroupV4 v4 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV4;
            if (v4 != null)
            {
                frm.Value = v4;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V5
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV5(int nRowIndex)
        {
            // Same pattern, for SecondGroupV5.
            N2GroupV5 frm = new N2GroupV5();
            frm.EnableEdit = _enableEdit;
            SecondGroupV5 v5 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV5;
            if (v5 != null)
            {
                frm.Value = v5;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        //修改V6
        private void OnEditV6(int nRowIndex)
        {
            // Same pattern, for SecondGroupV6.
            N2GroupV6 frm = new N2GroupV6();
            frm.EnableEdit = _enableEdit;
            SecondGroupV6 v6 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV6;
            if (v6 != null)
            {
                frm.Value = v6;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V7
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV7(int nRowIndex)
        {
            // Same pattern, for SecondGroupV7.
            N2GroupV7 frm = new N2GroupV7();
            frm.EnableEdit = _enableEdit;
            SecondGroupV7 v7 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV7;
            if (v7 != null)
            {
                frm.Value = v7;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V8
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV8(int nRowIndex)
        {
            // Edits the NdVentValue row, whose object GetValue stores in safe.V8.
            N2GroupV8 frm = new N2GroupV8();
            frm.EnableEdit = _enableEdit;
            SecondGroupV8 v8 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV8;
            if (v8 != null)
            {
                frm.Value = v8;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V9
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV9(int nRowIndex)
        {
            // Edits the NdPressureValue row, whose object GetValue stores in safe.V9.
            N2GroupV9 frm = new N2GroupV9();
            frm.EnableEdit = _enableEdit;
            SecondGroupV9 v9 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV9;
            if (v9 != null)
            {
                frm.Value = v9;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改V10
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditV10(int nRowIndex)
        {
            // Edits the NdVentCondition row, whose object GetValue stores in safe.V10.
            N2GroupV10 frm = new N2GroupV10();
            frm.EnableEdit = _enableEdit;
            SecondGroupV10 v10 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupV10;
            if (v10 != null)
            {
                frm.Value = v10;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改I1
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditI1(int nRowIndex)
        {
            // Edits the ND35ValveOpen row, whose object GetValue stores in safe.I1.
            N2GroupI1 frm = new N2GroupI1();
            frm.EnableEdit = _enableEdit;
            SecondGroupI1 i1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupI1;
            if (i1 != null)
            {
                frm.Value = i1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改T1
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditT1(int nRowIndex)
        {
            // Same pattern for T1; T1 to T3 are loaded back whenever they are non-null.
            N2GroupT1 frm = new N2GroupT1();
            frm.EnableEdit = _enableEdit;
            SecondGroupT1 t1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupT1;
            if (t1 != null)
            {
                frm.Value = t1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改T2
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditT2(int nRowIndex)
        {
            N2GroupT2 frm = new N2GroupT2();
            frm.EnableEdit = _enableEdit;
            SecondGroupT2 t2 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupT2;
            if (t2 != null)
            {
                frm.Value = t2;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改T3
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditT3(int nRowIndex)
        {
            N2GroupT3 frm = new N2GroupT3();
            frm.EnableEdit = _enableEdit;
            SecondGroupT3 t3 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupT3;
            if (t3 != null)
            {
                frm.Value = t3;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改T4
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditT4(int nRowIndex)
        {
            // Same pattern for T4. When the record is loaded again, a T4 whose Time is 0 gets no
            // row.
            N2GroupT4 frm = new N2GroupT4();
            frm.EnableEdit = _enableEdit;
            SecondGroupT4 t4 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupT4;
            if (t4 != null)
            {
                frm.Value = t4;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改P1
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditP1(int nRowIndex)
        {
            N2GroupP1 frm = new N2GroupP1();
            frm.EnableEdit = _enableEdit;
            SecondGroupP1 p1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupP1;
            if (p1 != null)
            {
                frm.Value = p1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改P2
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditP2(int nRowIndex)
        {
            // Same pattern for P2, which, like T4, is shown again only with a non-zero Time.
            N2GroupP2 frm = new N2GroupP2();
            frm.EnableEdit = _enableEdit;
            SecondGroupP2 p2 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupP2;
            if (p2 != null)
            {
                frm.Value = p2;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改S1
        /// </summary>
        /// <param name="nRowIndex"></param>
        private void OnEditS1(int nRowIndex)
        {
            // Same pattern for S1, which every mode loads last.
            N2GroupS1 frm = new N2GroupS1();
            frm.EnableEdit = _enableEdit;
            SecondGroupS1 s1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupS1;
            if (s1 != null)
            {
                frm.Value = s1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 修改FT1
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <param name="strTitle">标题</param>
        private void OnEditFT1(int nRowIndex, string strTitle)
        {
            // One dialog class serves FTL1, FTL2, FTR1, FTR2, FTU1, FTU2, FTD1 and FTD2, so the
            // slot name passed in becomes the window title to tell them apart. GetValue reads each
            // of those slots back as SecondGroupFT1.
            N2GroupFT1 frm = new N2GroupFT1();
            frm.Text = strTitle;
            frm.EnableEdit = _enableEdit;
            SecondGroupFT1 t1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupFT1;
            if (t1 != null)
            {
                frm.Value = t1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        //修改FT3
        private void OnEditFT3(int nRowIndex, string strTitle)
        {
            // Serves FTL3, FTR3, FTU3 and FTD3, each titled with its slot name and read back as
            // SecondGroupFT3.
            N2GroupFT3 frm = new N2GroupFT3();
            frm.Text = strTitle;
            frm.EnableEdit = _enableEdit;
            SecondGroupFT3 t1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupFT3;
            if (t1 != null)
            {
                frm.Value = t1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        //修改FT4
        private void OnEditFT4(int nRowIndex, string strTitle)
        {
            // Serves the 4 and 5 slots of every FT letter, all read back as SecondGroupFT4.
            N2GroupFT4 frm = new N2GroupFT4();
            frm.Text = strTitle;
            frm.EnableEdit = _enableEdit;
            SecondGroupFT4 t1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupFT4;
            if (t1 != null)
            {
                frm.Value = t1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        //修改FP1
        private void OnEditFP1(int nRowIndex, string strTitle)
        {
            // Serves FP1 and FP2, both read back as SecondGroupFP1.
            N2GroupFP1 frm = new N2GroupFP1();
            frm.Text = strTitle;
            frm.EnableEdit = _enableEdit;
            SecondGroupFP1 fp1 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupFP1;
            if (fp1 != null)
            {
                frm.Value = fp1;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        //修改FP3
        private void OnEditFP3(int nRowIndex, string strTitle)
        {
            N2GroupFP3 frm = new N2GroupFP3();
            frm.Text = strTitle;
            frm.EnableEdit = _enableEdit;
            SecondGroupFP3 fp3 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupFP3;
            if (fp3 != null)
            {
                frm.Value = fp3;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        //修改FP4
        private void OnEditFP4(int nRowIndex, string strTitle)
        {
            // Serves FP4 and FP5, both read back as SecondGroupFP4; FP3 has its own dialog above.
            N2GroupFP4 frm = new N2GroupFP4();
            frm.Text = strTitle;
            frm.EnableEdit = _enableEdit;
            SecondGroupFP4 fp4 = dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value as SecondGroupFP4;
            if (fp4 != null)
            {
                frm.Value = fp4;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].Value = frm.Value;
                dataGridViewCondition.Rows[nRowIndex].Cells[colValue.Name].ToolTipText = frm.Value.ToolTip();
            }
        }

        /// <summary>
        /// 双击条件列
        /// </summary>
        /// <param name="t"></param>
        private void OnDoubleClickCnd(ExpressionN2Group.type t)
        {
            // Inserting is refused in read-only mode even though txtExp is then ReadOnly as well,
            // because ReadOnly blocks only user input, not assignments to Text from code.
            if (_enableEdit == false)
            {
                return;
            }
            if (t == ExpressionN2Group.type.None)
            {
                return;
            }
            string str = ExpressionN2Group.Text(t);

            //获取选中的文本框以及移动光标的位置
            int selectLen = this.txtExp.SelectionLength;
            // The selection is read before Text is replaced, because assigning Text resets it.
            // Example: with text "A&B" and "B" selected (start 2, length 1), removing it gives
            // "A&", inserting "XY" at 2 gives "A&XY", and the caret goes to 4, right after the
            // inserted text.
            int selectStart = this.txtExp.SelectionStart;
            if (selectLen > 0)
            {
                this.txtExp.Text = this.txtExp.Text.Remove(selectStart, selectLen);
            }
            //移动光标到之前选中的文本显示的位置
            this.txtExp.Text = this.txtExp.Text.Insert(selectStart, str);
            this.txtExp.SelectionStart = selectStart + str.Length;
            this.txtExp.SelectionLength = 0;
            this.txtExp.Focus();
        }

        private void txtGoto_DoubleClick(object sender, EventArgs e)
        {
            // The picker opens with the targets parsed from the current text; the mode and the
            // edit flag decide what it offers.
            N2GroupGoto frm = new N2GroupGoto();
            frm.StartMode = _startMode;
            frm.EnableEdit = _enableEdit;
            frm.ListGoto = ConditionStep.GetGotoList(txtGoto.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The picker's choice is taken only in edit mode. Targets are joined with commas
                // in list order, with a comma before every item but the first, so two targets give
                // "A,B".
                if (_enableEdit)
                {
                    string strGoto = string.Empty;
                    foreach (ExpressionN2Group.GotoType item in frm.ListGoto)
                    {
                        if (string.IsNullOrWhiteSpace(strGoto) == false)
                        {
                            strGoto += ",";
                        }
                        strGoto += ExpressionN2Group.Text(item);
                    }
                    txtGoto.Text = strGoto;
                }
            }
        }

        /// <summary>
        /// The text is accepted only when it is non-blank and every comma-separated part, once
        /// trimmed, maps to a goto type other than None. Example: "A, B" splits into "A" and " B",
        /// trimmed to "B", and both must be known. Hand-typed text gets the same check as picker
        /// output.
        /// </summary>
        private bool CheckGoto()
        {
            if (string.IsNullOrWhiteSpace(txtGoto.Text))
            {
                return false;
            }

            string[] strSplit = txtGoto.Text.Split(new char[] { ',' });
            foreach (string item in strSplit)
            {
                ExpressionN2Group.GotoType type = ExpressionN2Group.TextToGotoType(item.Trim());
                if (type == ExpressionN2Group.GotoType.None)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 添加组合表达式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and each failure shows a message and stops: name,
            // expression and goto must be non-blank, the goto text must pass CheckGoto, and the
            // expression must compile. Unlike the other handlers, this one shows exceptions to the
            // user instead of logging them.
            try
            {
                //名称不为空
                if (string.IsNullOrWhiteSpace(txtExpName.Text))
                {
                    MessageBox.Show(string.Format(Resource1.empty, Resource.groupName));
                    return;
                }
                //表达式不为空
                if (string.IsNullOrWhiteSpace(txtExp.Text))
                {
                    MessageBox.Show(string.Format(Resource1.empty, Resource.expressionGroup));
                    return;
                }
                //Goto不为空
                if (string.IsNullOrWhiteSpace(txtGoto.Text))
                {
                    MessageBox.Show(string.Format(Resource1.empty, "Goto"));
                    return;
                }
                if (!CheckGoto())
                {
                    MessageBox.Show(string.Format(Resource1.invalid, "Goto"));
                    return;
                }
                string strErr = string.Empty;
                // Complit returns null on failure and fills strErr through the ref parameter,
                // which the else branch shows. The compiled result is not kept; the step stores
                // only the expression text.
                if (ExpressionFile.Complit(txtExp.Text, ref strErr) != null)
                {
                    ConditionStep cnd = new ConditionStep();
                    // The jump target depends only on the mode: CPief modes jump to the 10PPM
                    // failed list, all other modes to the N2 failed list.
                    if (SystemSet.IsCPief(this._startMode))
                    {
                        cnd.JumpLine = ConditionStep.jumpType.Goto10PPMFaildList;
                    }
                    else
                    {
                        cnd.JumpLine = ConditionStep.jumpType.GotoN2FaildList;
                    }
                    cnd.ConditionType = ConditionStep.type.N2Expression;
                    cnd.ExpressionName = txtExpName.Text;
                    cnd.Expression = txtExp.Text;
                    cnd.ListN2Goto = ConditionStep.GetGotoList(txtGoto.Text);

                    //重复性检验
                    foreach (DataGridViewRow item in this.dataGridViewExpression.Rows)
                    {
                        // Filled slots sit together at the top, because AddExpression fills the
                        // first empty slot and deletion appends blank rows at the end, so the scan
                        // can stop at the first empty one.
                        ConditionStep cndItem = (ConditionStep)item.Cells[this.colExpName.Name].Value;
                        if (cndItem == null)
                        {
                            break;
                        }
                        // A name already present is never added twice. Yes replaces that slot's
                        // step in place and keeps its number, No leaves it alone; either way the
                        // inputs stay filled and the method returns.
                        if (cndItem.ExpressionName == txtExpName.Text)
                        {
                            if (MessageBox.Show(string.Format(Resource1.expressionOverWrite, txtExpName.Text), Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                item.Cells[this.colExpName.Name].Value = cnd;
                                item.Cells[this.colExpName.Name].ToolTipText = cnd.ToolTip();
                            }
                            return;
                        }
                    }
                    //添加到组合表达式中
                    if (AddExpression(cnd))
                    {
                        // The inputs are cleared only after a successful add. When all 24 slots
                        // are full they stay, so the user can free a slot and press Add again.
                        txtExp.Text = string.Empty;
                        txtExpName.Text = string.Empty;
                        txtGoto.Text = string.Empty;
                    }
                    else
                    {
                        MessageBox.Show(Resource.groupCountToMuch);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(Resource1.bulidFailed, strErr));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private bool AddExpression(ConditionStep cnd)
        {
            // The step goes into the first slot with no step and is numbered by position, so the
            // fourth slot shows 4. False means every slot is taken.
            foreach (DataGridViewRow row in this.dataGridViewExpression.Rows)
            {
                if (row.Cells[colExpName.Name].Value == null)
                {
                    row.Cells[colExpIndex.Name].Value = row.Index + 1;
                    row.Cells[colExpName.Name].Value = cnd;
                    row.Cells[colExpName.Name].ToolTipText = cnd.ToolTip();
                    return true;
                }
            }
            return false;
        }

        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // One context menu serves both grids, so the target grid is taken from
                // SourceControl, the control the menu was opened on.
                ToolStripMenuItem toolStrip = sender as ToolStripMenuItem;
                if (null == toolStrip)
                {
                    return;
                }
                ContextMenuStrip contextMenu = toolStrip.Owner as ContextMenuStrip;
                if (null == contextMenu)
                {
                    return;
                }
                DataGridView dataGridView = contextMenu.SourceControl as DataGridView;
                if (null == dataGridView)
                {
                    return;
                }
                // Rows are identified by the text in their first column: the type text in the
                // condition grid and the slot number in the expression grid. Several selected
                // cells on one row add its key once, and rows with an empty first cell are never
                // chosen, so blank slots survive.
                List<string> listType = new List<string>();
                foreach (DataGridViewCell item in dataGridView.SelectedCells)
                {
                    DataGridViewRow dataGridViewRow = dataGridView.Rows[item.RowIndex];
                    if (dataGridViewRow.Cells[0].Value != null && listType.Contains(dataGridViewRow.Cells[0].Value.ToString()) == false)
                    {
                        listType.Add(dataGridViewRow.Cells[0].Value.ToString());
                    }
                }
                // Removing rows inside a foreach would break the enumeration, so each pass removes
                // one matching row, appends a blank row to keep the row count fixed, and starts
                // the scan again. The loop ends after a pass that finds no match: deleting two
                // rows from 24 takes three passes and leaves 24 rows.
                bool removed = true;
                while (removed)
                {
                    removed = false;
                    foreach (DataGridViewRow item in dataGridView.Rows)
                    {
                        if (item.Cells[0].Value != null && listType.Contains(item.Cells[0].Value.ToString()))
                        {
                            dataGridView.Rows.Remove(item);
                            dataGridView.Rows.Add();
                            removed = true;
                            break;
                        }
                    }
                }
                // The expression grid is renumbered only after all removals, so the slot numbers
                // used as keys do not shift while rows are still being matched. Example: deleting
                // slot 2 of steps numbered 1, 2, 3 leaves rows showing 1 and 3, which become 1 and
                // 2.
                if (dataGridView == this.dataGridViewExpression)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if (row.Cells[colExpName.Name].Value != null)
                        {
                            row.Cells[colExpIndex.Name].Value = row.Index + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// contexMenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the opening keeps the delete item out of reach in read-only mode, for
            // both grids.
            if (_enableEdit == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 组合表达式双击事件
        /// 点击组合单元格显示组合值到左侧组合表达式框中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewExpression_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Only name cells hold a ConditionStep. The index cell holds a number, so the cast
                // gives null there and nothing is loaded.
                ConditionStep cnd = this.dataGridViewExpression.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as ConditionStep;
                if (null == cnd)
                {
                    return;
                }
                // Loading fills all three inputs. Pressing Add again with the same name goes
                // through the overwrite prompt in btnAdd_Click, which is how an existing
                // expression is edited.
                txtExpName.Text = cnd.ExpressionName;
                txtExp.Text = cnd.Expression;
                txtGoto.Text = cnd.N2GotoStr;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
