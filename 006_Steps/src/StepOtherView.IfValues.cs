/*
 * Turns the rows of the condition grid into a list of ConditionStep objects and checks them,
 * showing a message box and returning null at the first problem found. Each row with a non-blank
 * type is first checked for the cells its type needs. It then takes its ConditionStep from the
 * fill cell for expression-style types, or gets a new one, and fills it from the operator, goto,
 * fill, compare-value and function cells. Once all rows are read, rules that span rows are
 * checked: jump targets, duration predecessors, and unique expression names and global variable
 * IDs. The method depends on form state: the grid column objects, StepID and _stepID, _sysConfig
 * and GetJumpType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Common;
using Common.Resource;
namespace Steps
{
    public partial class StepOtherView : Form
    {
        //转换if data参数
        private List<ConditionStep> GetIfValue(List<DataGridViewRow> rows)
        {
            //预想步骤的判断条件
            List<ConditionStep> contditions = new List<ConditionStep>();

            // Rows are handled in the order given and the result keeps that order. The checks
            // after the loop depend on it, since they look at the last condition and at each
            // condition's predecessor.
            foreach (DataGridViewRow row in rows)
            {
                // A row whose type cell is null or blank is skipped without a message and adds
                // nothing to the result.
                if (row.Cells[colIfValueType.Name].Value != null
                    && !string.IsNullOrWhiteSpace(row.Cells[colIfValueType.Name].Value.ToString()))
                {
                    // The chain of type blocks below only checks that the cells the type needs are
                    // filled, and returns null at the first gap. Building the ConditionStep
                    // happens after the chain.
                    ConditionStep.type type = ConditionStep.TextToType(row.Cells[colIfValueType.Name].Value.ToString());
                    if (type == ConditionStep.type.WaterCooler_Condition)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is WaterParam))
                        {
                            // row.Index + 1 gives the 1-based row number that appears in the
                            // message. Every message in this method that names a row uses the same
                            // form.
                            MessageBox.Show(string.Format(Resource1.noWaterValue, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.Environment_Condition)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is EnvironmentParam))
                        {
                            MessageBox.Show(string.Format(Resource1.noEnvironment, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.BmsSendSignal)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is BmsTriggerSendSignal))
                        {
                            MessageBox.Show(string.Format(Resource1.LineBmsTriggerSendSignal, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.VoltRate_Condition)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is RateParam))
                        {
                            MessageBox.Show(string.Format(Resource1.noVoltRate, (row.Index + 1)));
                            return null;
                        }
                        // The rate types need a goto target as well as a RateParam. Water,
                        // environment and BMS signal conditions only need their parameter object.
                        if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.TempRate_Condition)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is RateParam))
                        {
                            MessageBox.Show(string.Format(Resource1.noTempRate, (row.Index + 1)));
                            return null;
                        }
                        if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.Adapter)
                    {
                        // The adapter checks run in this order: operator, then AdapterCondition
                        // object, then goto. Only the first missing item is reported.
                        if (row.Cells[colIfOperator.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfOperator.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noOperatore, (row.Index + 1)));
                            return null;
                        }
                        if (!(row.Cells[colIfCompareValue.Index].Value is AdapterCondition))
                        {
                            MessageBox.Show(string.Format(Resource.NoSetAdapterSignalJudge, (row.Index + 1)));
                            return null;
                        }
                        if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.ConvertFun)
                    {
                        if (row.Cells[colIfOperator.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfOperator.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noOperatore, (row.Index + 1)));
                            return null;
                        }
                        if (!(row.Cells[colIfCompareValue.Index].Value is ConvertFunCondition))
                        {
                            MessageBox.Show(string.Format(Resource1.RowIfCndNoSetExtParamJudge, (row.Index + 1)));
                            return null;
                        }
                        if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.AdapterParamSet)
                    {
                        // The cast is kept so the HaveGoto flag can decide whether a goto target
                        // is needed at all.
                        AdapterParamSetCondition pCnd = row.Cells[colIfCompareValue.Index].Value as AdapterParamSetCondition;
                        if (pCnd == null)
                        {
                            MessageBox.Show(string.Format(Resource1.RowIfCndExtParamSetEmpty, (row.Index + 1)));
                            return null;
                        }
                        // A goto is required only when the parameter-set object says it has one.
                        // Otherwise a blank goto cell is accepted, and JumpLine is later reset to
                        // 0.
                        if (pCnd.HaveGoto && (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString())))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.PressRate)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is RateParam))
                        {
                            MessageBox.Show(string.Format(Resource1.noPressRate, (row.Index + 1)));
                            return null;
                        }
                        if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.PlcData)
                    {
                        if (!(row.Cells[colIfCompareValue.Index].Value is PlcStatusCond))
                        {
                            MessageBox.Show(string.Format(Resource1.noPlcCnd, (row.Index + 1)));
                            return null;
                        }
                        if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                            return null;
                        }
                    }
                    else if (type == ConditionStep.type.SetVar_Condition)
                    {
                        // Only non-null is checked for SetVar here. Its text is parsed further
                        // down, where a badly formed value throws instead of showing a message.
                        if (row.Cells[colIfCompareValue.Index].Value == null)
                        {
                            MessageBox.Show(string.Format(Resource1.noThrowParam, (row.Index + 1)));
                            return null;
                        }
                    }
                    else
                    {
                        // Every other type except stIf needs an operator, a compare value and a
                        // goto. stIf needs none of these, and its only requirement is the
                        // fill-cell object checked next.
                        if (type != ConditionStep.type.stIf)
                        {
                            if (row.Cells[colIfOperator.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfOperator.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noOperatore, (row.Index + 1)));
                                return null;
                            }

                            if (row.Cells[colIfCompareValue.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfCompareValue.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noCompareValue, (row.Index + 1)));
                                return null;
                            }
                            if (row.Cells[colIfGoto.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfGoto.Name].Value.ToString()))
                            {
                                MessageBox.Show(string.Format(Resource1.noGoTo, (row.Index + 1)));
                                return null;
                            }
                        }
                    }
                    //预想步骤的判断条件
                    ConditionStep condition = null;
                    // For these three types the ConditionStep object is the one stored in the fill
                    // cell. Properties set below are written onto that same object, not onto a
                    // copy made here.
                    if (type == ConditionStep.type.Expression
                        || type == ConditionStep.type.SetVar_Condition 
                        || type == ConditionStep.type.stIf)
                    {
                        condition = row.Cells[colIfFill.Name].Value as ConditionStep;
                        if (condition == null)
                        {
                            MessageBox.Show(string.Format(Resource1.ExpressionEmpty, (row.Index + 1)));
                            return null;
                        }
                        // && binds tighter than ||, so Expression always needs both the expression
                        // text and the name. stIf and SetVar need them only when scoped to Step.
                        // For example, a stIf with Groble scope and an empty expression passes.
                        if ((string.IsNullOrWhiteSpace(condition.Expression) || string.IsNullOrWhiteSpace(condition.ExpressionName))
                            && (type == ConditionStep.type.Expression
                            || (type == ConditionStep.type.stIf || type == ConditionStep.type.SetVar_Condition) && condition.GlobleType == ConditionStep.SetType.Step))
                        {
                            MessageBox.Show(string.Format(Resource1.ExpressionEmpty, (row.Index + 1)));
                            return null;
                        }
                    }
                    else
                    {
                        // Every other type starts from a fresh ConditionStep, so any property not
                        // set below keeps its default.
                        condition = new ConditionStep();
                    }
                    if (condition == null)
                    {
                        LogFile.LogErr("conditionStep is null");
                        continue;
                    }
                    // Range bounds are checked only when the function cell holds an
                    // IfFuncationParam with IsSetRange on.
                    if (row.Cells[colIfFunc.Name].Value != null)
                    {
                        IfFuncationParam ff = row.Cells[colIfFunc.Name].Value as IfFuncationParam;
                        if (ff != null && ff.IsSetRange)
                        {
                            // When both bounds are blank, only the missing minimum is reported,
                            // because it is checked first.
                            if (string.IsNullOrWhiteSpace(ff.MinValue) || string.IsNullOrWhiteSpace(ff.MaxValue))
                            {
                                if (string.IsNullOrWhiteSpace(ff.MinValue))
                                    MessageBox.Show(string.Format(Resource1.RandomMinEmpty, (row.Index + 1), ff.MinValue));
                                else
                                    MessageBox.Show(string.Format(Resource1.RandomMaxEmpty, (row.Index + 1), ff.MaxValue));
                                return null;
                            }
                            float fMin, fMax;
                            // The TryParse results are ignored. Text that does not parse leaves
                            // the bound at 0 for the min/max comparison below.
                            float.TryParse(ff.MinValue, out fMin);
                            float.TryParse(ff.MaxValue, out fMax);
                            //检查随机是否有小数点
                            int iDotIndex = ff.MinValue.IndexOf(".");
                            // This counts the characters after the first dot. For "1.1234567", 9 -
                            // 1 - 1 = 7 > 6, so it is rejected. "1.123456" gives 6 and is
                            // accepted.
                            if (iDotIndex != -1 && ((ff.MinValue.Length - iDotIndex - 1) > 6))//小数点后面的小数长度不可以大于6
                            {
                                MessageBox.Show(string.Format(Resource2.RandomMaxDecimal, (row.Index + 1)
                                    , ff.MinValue));
                                return null;
                            }
                            iDotIndex = ff.MaxValue.IndexOf(".");
                            if (iDotIndex != -1 && ((ff.MaxValue.Length - iDotIndex - 1) > 6))//小数点后面的小数长度不可以大于6
                            {
                                MessageBox.Show(string.Format(Resource2.RandomMinDecimal, (row.Index + 1), ff.MaxValue));
                                return null;
                            }

                            // A minimum greater than the maximum is rejected. Equal bounds are
                            // allowed.
                            if (fMin > fMax)
                            {
                                MessageBox.Show(string.Format(ResourceN.RandomMinGreaterThanMax, (row.Index + 1), ff.MinValue, ff.MaxValue));
                                return null;
                            }
                        }
                    }

                    // The type is written only after the per-row checks have passed, so a rejected
                    // row never changes the fill-cell object's type.
                    condition.ConditionType = type;

                    if (row.Cells[colIfOperator.Name].Value != null)
                    {
                        // If the operator cell is null, CompareType keeps whatever the object
                        // already held: the fill-cell value or the default of a new object.
                        condition.CompareType = CompareBase.TextToCompareType(row.Cells[colIfOperator.Name].Value.ToString());
                    }

                    if (row.Cells[colIfGoto.Name].Value != null)
                    {
                        // GetJumpType turns the goto cell text into a jumpType. When the cell is
                        // null, JumpLine is left unchanged.
                        condition.JumpLine = GetJumpType(row.Cells[colIfGoto.Name].Value.ToString());
                    }

                    // Numeric jumpType values are compared here as step numbers. A jump to the
                    // step right after this one becomes Next: with StepID 4, a goto of step 5 is
                    // stored as Next.
                    if (condition.JumpLine == (ConditionStep.jumpType)(StepID + 1))
                    {
                        condition.JumpLine = ConditionStep.jumpType.Next;
                    }
                    //是否附加通道
                    if (type == ConditionStep.type.stVoltRegu || type == ConditionStep.type.stOhmRegu)
                    {
                        // For these two types the fill cell holds the auxiliary channel ID instead
                        // of a ConditionStep. It must be non-blank.
                        if (row.Cells[colIfFill.Name].Value == null || string.IsNullOrWhiteSpace(row.Cells[colIfFill.Name].Value.ToString()))
                        {
                            MessageBox.Show(string.Format(Resource2.rowEmpty, (row.Index + 1), Resource.auxChlID));
                            return null;
                        }
                        // int.Parse throws on text that is not an integer. Unlike the other
                        // checks, this one does not show a message.
                        condition.AuxID = int.Parse(row.Cells[colIfFill.Name].Value.ToString());
                    }

                    // The type checks above ensure each as-cast below matches the object in the
                    // cell for the types that were checked. The value goes into the property that
                    // belongs to the condition type.
                    if (row.Cells[colIfCompareValue.Name].Value != null)
                    {
                        if (condition.ConditionType == ConditionStep.type.WaterCooler_Condition)
                        {
                            condition.WaterParamm = row.Cells[colIfCompareValue.Index].Value as WaterParam;
                        }
                        else if (condition.ConditionType == ConditionStep.type.Environment_Condition)
                        {
                            condition.Environment = row.Cells[colIfCompareValue.Index].Value as EnvironmentParam;
                        }
                        else if (condition.ConditionType == ConditionStep.type.BmsSendSignal)
                        {
                            condition.BmsSendSignal = row.Cells[colIfCompareValue.Index].Value as BmsTriggerSendSignal;
                        }
                        else if (condition.ConditionType == ConditionStep.type.VoltRate_Condition)
                        {
                            condition.VoltRate = row.Cells[colIfCompareValue.Index].Value as RateParam;
                        }
                        else if (condition.ConditionType == ConditionStep.type.TempRate_Condition)
                        {
                            condition.TempRate = row.Cells[colIfCompareValue.Index].Value as RateParam;
                        }
                        else if (condition.ConditionType == ConditionStep.type.Adapter)
                        {
                            condition.AdapterCnd = row.Cells[colIfCompareValue.Index].Value as AdapterCondition;
                            double dValue;
                            // The adapter's compare text is also copied into Value as a number.
                            // Text that does not parse gives 0.
                            double.TryParse(condition.AdapterCnd.CompareValue, out dValue);
                            condition.Value = dValue;
                        }
                        else if (condition.ConditionType == ConditionStep.type.ConvertFun)
                        {
                            condition.ConvertFunCnd = row.Cells[colIfCompareValue.Index].Value as ConvertFunCondition;
                            double dValue;
                            double.TryParse(condition.ConvertFunCnd.CompareValue, out dValue);
                            condition.Value = dValue;
                        }
                        else if (condition.ConditionType == ConditionStep.type.AdapterParamSet)
                        {
                            condition.AdapterParamSetCnd = row.Cells[colIfCompareValue.Index].Value as AdapterParamSetCondition;
                            // Without a goto, JumpLine is forced to 0 whatever the goto cell held.
                            // The comparison is always set to equal for this type.
                            if (!condition.AdapterParamSetCnd.HaveGoto) condition.JumpLine = (ConditionStep.jumpType)0;
                            condition.CompareType = CompareBase.compareType.type_equal;
                        }
                        else if (condition.ConditionType == ConditionStep.type.PressRate)
                        {
                            condition.PressRate = row.Cells[colIfCompareValue.Index].Value as RateParam;
                        }
                        else if (condition.ConditionType == ConditionStep.type.PlcData)
                        {
                            condition.PlcCnd = row.Cells[colIfCompareValue.Index].Value as PlcStatusCond;
                        }
                        else if (condition.ConditionType == ConditionStep.type.SetVar_Condition)
                        {
                            // The compare text is read as one leading character for VarType
                            // followed by a number for VarNumber. For example, "A5" gives 'A' and
                            // 5.
                            string str = row.Cells[colIfCompareValue.Index].Value.ToString();
                            if (!string.IsNullOrWhiteSpace(str))
                            {
                                string s1 = str.Substring(0, 1);
                                // Convert.ToUInt16 throws when the rest is empty, not numeric or
                                // above 65535. A one-character value such as "A" therefore throws
                                // here.
                                UInt16 num = Convert.ToUInt16(str.Substring(1));
                                condition.VarType = s1[0];
                                condition.VarNumber = num;
                            }
                        }
                        else
                        {
                            // All remaining types take a plain number from the compare cell. Text
                            // that does not parse gives 0, which is then converted to the base
                            // unit chosen by ConditionStep.UnitType.
                            double dVal = 0;
                            double.TryParse(row.Cells[colIfCompareValue.Name].Value.ToString(), out dVal);
                            if (condition.ConditionType == ConditionStep.type.Current)
                            {
                                // For Current the entered number is multiplied by 1000 before the
                                // unit conversion. An entry of 2 is passed on as 2000.
                                condition.Value = _sysConfig.SysUnit.ToBaseValue(dVal*1000, ConditionStep.UnitType(condition.ConditionType));
                            }
                            else
                            {
                                condition.Value = _sysConfig.SysUnit.ToBaseValue(dVal, ConditionStep.UnitType(condition.ConditionType));
                            }
                        }
                    }

                    //function
                    if ((condition.ConditionType == ConditionStep.type.stIf || condition.ConditionType == ConditionStep.type.SetVar_Condition || condition.ConditionType == ConditionStep.type.Expression)
                        && row.Cells[colIfFunc.Name].Value != null && !string.IsNullOrWhiteSpace(row.Cells[colIfFunc.Name].Value.ToString()))
                    {
                        // A function is kept only for stIf, SetVar and Expression rows with a
                        // non-blank function cell. Function is copied from the parameter object,
                        // so both always agree.
                        condition.FuncParam = row.Cells[colIfFunc.Name].Value as IfFuncationParam;
                        condition.Function = condition.FuncParam.Function;
                    }
                    else
                    {
                        // Every other case clears Function and FuncParam. This includes objects
                        // taken from the fill cell, so a function stored on them earlier does not
                        // remain.
                        condition.Function = ConditionStep.FuncType.Empty;
                        condition.FuncParam = null;
                    }

                    // Only rows that passed every check get here. Any failure before this point
                    // has already returned null for the whole grid.
                    contditions.Add(condition);
                }
            }

            // The last condition may not jump with True. The duration rule below uses True as the
            // link from one condition to the next, and the last condition has nothing after it.
            if (contditions.Count > 0
                && contditions[contditions.Count - 1].JumpLine == ConditionStep.jumpType.True)
            {
                MessageBox.Show(Resource.canNotAndLastRow);
                return null;
            }


            #region 验证

            // These lists collect the values that must be unique across all conditions: global
            // variable IDs and expression names.
            List<Common.Expression.ValueType> listValues = new List<Common.Expression.ValueType>();
            List<string> listExpressionName = new List<string>();
            for (int i = 0; i < contditions.Count; i++)
            {
                ConditionStep condition = contditions[i];
                // A condition may not jump to its own step. Any jump whose numeric value equals
                // _stepID is rejected.
                if ((int)condition.JumpLine == this._stepID)
                {
                    MessageBox.Show(Resource.ifCanNotJumpCurrLine);
                    return null;
                }

                //if判断步骤没有截至,那必须要么指向首行,要么指向结束
                if (condition.ConditionType == ConditionStep.type.stDuration
                    && condition.JumpLine != ConditionStep.jumpType.True)
                {
                    // A duration condition that does not jump with True must follow a condition
                    // that does. [A: True, Duration: Next] passes, while [Duration: Next] as the
                    // first condition is always rejected.
                    if (i == 0
                        || contditions[i - 1].JumpLine != ConditionStep.jumpType.True)
                    {
                        MessageBox.Show(Resource.ifDurationTimeErr);
                        return null;
                    }
                }
                //判断步骤验证
                if (condition.ConditionType == ConditionStep.type.Expression
                    || (condition.ConditionType == ConditionStep.type.stIf
                    || condition.ConditionType == ConditionStep.type.SetVar_Condition)
                    && condition.GlobleType == ConditionStep.SetType.Step)
                {
                    // Expression names must be unique among all Expression conditions and among
                    // stIf and SetVar conditions scoped to Step. Names from Groble-scoped
                    // conditions are not checked here.
                    if (listExpressionName.Contains(condition.ExpressionName))
                    {
                        MessageBox.Show(string.Format(Resource1.expressionNameRepeat, condition.ExpressionName));
                        return null;
                    }
                    listExpressionName.Add(condition.ExpressionName);
                }

                if (condition.ConditionType == ConditionStep.type.stIf
                    || condition.ConditionType == ConditionStep.type.SetVar_Condition)
                {
                    // stIf and SetVar conditions with Groble scope must each use a different
                    // GlobleVarUserID. List.Contains compares the IDs with Equals.
                    if (condition.GlobleType == ConditionStep.SetType.Groble)
                    {
                        if (listValues.Contains(condition.GlobleVarUserID))
                        {
                            MessageBox.Show(string.Format(Resource1.globleUserIDRepeat, condition.GlobleVarUserID));
                            return null;
                        }

                        listValues.Add(condition.GlobleVarUserID);
                    }
                }

            }
            #endregion

            // The list is empty when every row had a blank type. Null is returned only after a
            // message has been shown, so callers can tell the two apart.
            return contditions;
        }
    }
}
