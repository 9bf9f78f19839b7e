using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonCtrl;
using Common;

namespace Steps
{
    public partial class StepListPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Copies one grid row into the step's limit and protection items. Each column is resolved
        /// to a limit kind by its column name, so the result depends on column names, not on column
        /// positions. A blank cell leaves the matching field as it was.
        /// </summary>
        private void GetSingleValue(int nRow, StepType.type t, Common.StepItem stepItem)
        {
            // These two step types take nothing from the grid row, so their step item is left
            // untouched.
            if (t == StepType.type.排程
                    || t == StepType.type.批次分割
                  )
            {
                return;
            }
            DataGridViewRow row = dataGridView1.Rows[nRow];
            StepLimitItem itemLimit = stepItem.Limit;
            StepPrtItem itemPrt = stepItem.Prt;
            // Columns 0 and 1 are never read as settings.
            for (int iCol = 2; iCol < dataGridView1.Columns.Count; iCol++)
            {
                // For these step types, columns 2 to 4 are skipped as well. Those values are not
                // taken from the grid for these types.
                if (((t == StepType.type.片間ENRAINS) || (t == StepType.type.片間DISRAINS) || (t == StepType.type.容能測定) || (t == StepType.type.自動設定煩送) ||
                                (t == StepType.type.絶縁抵抗測定) ||(t == StepType.type.ＨＶチェック) || (t == StepType.type.前処理CC充電) || (t == StepType.type.前処理CC放電) ||
                                (t == StepType.type.充電) || (t == StepType.type.放電) || (t == StepType.type.前処理CCCV充電)) && (iCol <= 4))
                {
                    continue;
                }
                DataGridViewColumn column = dataGridView1.Columns[iCol];
                DataGridViewCell cell = row.Cells[iCol];
                //有数值的单元格才赋值
                if (Validate(cell))
                {
                    SysStepLimit.type limitType = SysStepLimit.TextToType(column.Name);
                    if (limitType == SysStepLimit.type.時間)
                    {
                        itemLimit.limitTime = this._sysConfig.SysUnit.ToBaseValueStr(cell.Value.ToString(), Common.Unit.type.DisplayTime);
                    }
                    else if (limitType == SysStepLimit.type.動作)
                    {
                        // Any action other than the default stop becomes a jump condition that
                        // fires on elapsed time. The time already read into limitTime becomes the
                        // condition value, and limitTime is then cleared. This only works when the
                        // time column comes before the action column in the loop. Otherwise
                        // limitTime is still empty here, the condition gets no value, and the time
                        // read later is kept as a plain limit.
                        if (cell.Value != null && SysStepLimit.TextToTimeToType(cell.Value.ToString()) != (int)eStepAction.正常停止)//不是默认值
                        {
                            ConditionStep ifCnd = new ConditionStep();
                            ifCnd.ConditionType = ConditionStep.type.時間到
                                                  | ConditionStep.type.計数
                                                  ;
                            ifCnd.CompareType = CompareBase.compareType.type_great_equal;
                            ifCnd.JumpLine = ConditionStep.jumpType.Execute_Abort;
                            if (!string.IsNullOrWhiteSpace(itemLimit.limitTime))
                            {
                                // limitTime already holds the base-unit string from
                                // ToBaseValueStr. double.Parse uses the current culture and throws
                                // if that string is not a number in that format.
                                ifCnd.Value = double.Parse(itemLimit.limitTime);
                            }
                            // Marks the condition as driven by the time limit it absorbed.
                            ifCnd.TimeGoTo = true;
                            itemLimit.ListCondition.Add(ifCnd);

                            // Cleared so the time is not applied both as a plain time limit and as
                            // the jump condition.
                            itemLimit.limitTime = string.Empty;
                        }
                    }
                    // 限界表达式1
                    else if (limitType == SysStepLimit.type.限界値1)
                    {
                        // "as" yields null for a cell holding any other type, and that null
                        // overwrites the field.
                        itemLimit.LimitExpression1 = cell.Value as ConditionStep;
                        if (itemLimit.LimitExpression1 != null)
                        {
                            itemLimit.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.限界値1;
                        }
                    }
                    // 限界表达式2
                    else if (limitType == SysStepLimit.type.限界値2)
                    {
                        itemLimit.LimitExpression2 = cell.Value as ConditionStep;
                        if (itemLimit.LimitExpression2 != null)
                        {
                            itemLimit.LimitExpression2.LimitExpressionType = ConditionStep.LimitConditionType.限界値2;
                        }
                    }
                    //途中EXIT表达式
                    else if (limitType == SysStepLimit.type.途中EXIT)
                    {
                        // This column shares the LimitExpression1 slot with the 限界値1 column.
                        // Whichever of the two is processed later in the column loop is the one
                        // kept.
                        itemLimit.LimitExpression1 = cell.Value as ConditionStep;
                        if (itemLimit.LimitExpression1 != null)
                        {
                            itemLimit.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.途中EXIT;
                        }
                    }
                    //水冷
                    else if (limitType == SysStepLimit.type.水冷)
                    {
                        itemLimit.WaterCooler = cell.Value as WaterCoolerParam;
                    }
                    else if (limitType == SysStepLimit.type.环境箱)
                    {
                        itemLimit.Environment = cell.Value as EnvironmentParam;
                    }
                    else if (limitType == SysStepLimit.type.BMS保护限界)
                    {
                        // A null or wrong-typed value clears the field. Otherwise the field gets
                        // the result of Clone rather than the cell's own object. The same pattern
                        // is used for the other BMS and cutoff-time objects below.
                        BmsLimitParam tmp = cell.Value as BmsLimitParam;
                        if (tmp != null)
                        {
                            itemLimit.BmsLimit = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.BmsLimit = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.信号判定)
                    {
                        BmsChgDchgLimitParam tmp = cell.Value as BmsChgDchgLimitParam;
                        if (tmp != null)
                        {
                            itemLimit.SignalLimit = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.SignalLimit = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.BMS保护值设定)
                    {
                        BmsPrtSetValue tmp = cell.Value as BmsPrtSetValue;
                        if (tmp != null)
                        {
                            itemLimit.BmsPrtValue = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.BmsPrtValue = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.BMS通信时间)
                    {
                        BmsCommTimeParam tmp = cell.Value as BmsCommTimeParam;
                        if (tmp != null)
                        {
                            itemLimit.BmsCommTime = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.BmsCommTime = tmp;
                        }
                    }
                    else if (limitType == SysStepLimit.type.截止绝对时间)
                    {
                        CutoffAbsTimeParam tmp = cell.Value as CutoffAbsTimeParam;
                        if (tmp != null)
                        {
                            itemLimit.CutoffAbsTime = tmp.Clone();
                        }
                        else
                        {
                            itemLimit.CutoffAbsTime = null;
                        }
                    }
                    else if (limitType == SysStepLimit.type.步骤最小时间)
                    {
                        // Converted to base units, unlike the "Other" path, which stores this
                        // value as entered.
                        itemLimit.StepMinDuration = GetValue(cell, SysStepLimit.UnitType(limitType));
                    }
                    else if (limitType == SysStepLimit.type.起始dVdt值限界)
                    {
                        itemLimit.dVdtValue = cell.Value as dVdtParam;
                    }
                    else if (limitType == SysStepLimit.type.CAP累计开始值)
                    {
                        itemLimit.CapEngStartValue = cell.Value as CapEngStart;
                    }
                    else if (limitType == SysStepLimit.type.备考)
                    {
                        // Safe to call ToString here because Validate has already rejected a null
                        // value.
                        itemPrt.Remark = cell.Value.ToString();
                    }
                    else
                    {
                        // Computed before the switch even for the cases that ignore it and read
                        // cell.Value directly.
                        string strValue = GetValue(cell, SysStepLimit.UnitType(limitType));
                        switch (limitType)
                        {
                            case SysStepLimit.type.上限电压:
                                itemLimit.limitVolt = strValue;
                                break;
                            case SysStepLimit.type.截止电压:
                                itemLimit.cutoffVolt = strValue;
                                break;
                            case SysStepLimit.type.化成压力:
                                // These three values are stored as the raw cell text, without unit
                                // conversion.
                                if (cell.Value == null) break;
                                itemLimit.FormationPressure = cell.Value.ToString();
                                break;
                            case SysStepLimit.type.截止SOC:
                                if (cell.Value == null) break;
                                itemLimit.cutoffSOC = cell.Value.ToString();
                                break;
                            case SysStepLimit.type.切换电压至CV充电:
                                if (cell.Value == null) break;
                                itemLimit.ChangeCVPre = cell.Value.ToString();
                                break;
                            case SysStepLimit.type.上限电流:
                                itemLimit.limitCurr = strValue;
                                break;
                            case SysStepLimit.type.上限C率:
                                itemLimit.limitRate = strValue;
                                break;
                            case SysStepLimit.type.上限容量:
                                itemLimit.limitCap = strValue;
                                break;
                            case SysStepLimit.type.上限EG:
                                itemLimit.limitEng = strValue;
                                break;
                            case SysStepLimit.type.截止DV:
                                itemLimit.cutoffDV = strValue;
                                break;
                            case SysStepLimit.type.上限功率:
                                itemLimit.limitPow = strValue;
                                break;
                            case SysStepLimit.type.上限IR:
                                itemLimit.limitIr = strValue;
                                break;
                            case SysStepLimit.type.截止电流:
                                itemLimit.cutoffCurr = strValue;
                                break;
                            case SysStepLimit.type.截止C率:
                                itemLimit.cutoffRate = strValue;
                                break;
                            case SysStepLimit.type.补助上限单体电压:
                                itemLimit.auxLimitVoltH = strValue;
                                break;
                            case SysStepLimit.type.补助下线单体电压:
                                itemLimit.auxLimitVoltL = strValue;
                                break;
                            case SysStepLimit.type.补助上限温度:
                                itemLimit.auxLimitTempH = strValue;
                                break;
                            case SysStepLimit.type.补助下限温度:
                                itemLimit.auxLimitTempL = strValue;
                                break;
                            case SysStepLimit.type.补助充电上限电压:
                                itemLimit.auxLimitVolt = strValue;
                                break;
                            case SysStepLimit.type.记录时间:
                                itemPrt.recordTime = strValue;
                                break;
                            case SysStepLimit.type.记录电压:
                                itemPrt.recordVolt = strValue;
                                break;
                            case SysStepLimit.type.记录电流:
                                itemPrt.recordCurr = strValue;
                                break;
                            case SysStepLimit.type.记录时间补助:
                                itemPrt.auxRecordTime = strValue;
                                break;
                            case SysStepLimit.type.记录电压补助:
                                itemPrt.auxRecordVolt = strValue;
                                break;
                            case SysStepLimit.type.记录温度补助:
                                itemPrt.auxRecordTemp = strValue;
                                break;
                            case SysStepLimit.type.记录满足的条件:
                                // Object-valued columns are stored by type test. A cell holding
                                // another type sets the field to null.
                                itemLimit.record1 = cell.Value as RecordStep;
                                break;
                            case SysStepLimit.type.记录满足的条件2:
                                itemLimit.record2 = cell.Value as RecordStep;
                                break;
                            case SysStepLimit.type.记录满足的条件3:
                                itemLimit.record3 = cell.Value as RecordStep;
                                break;
                            case SysStepLimit.type.最高上下限温度:
                                itemPrt.TempFloww = cell.Value as TempFlow;
                                break;
                            case SysStepLimit.type.保护下限电压:
                                itemPrt.prtVoltL = strValue;
                                break;
                            case SysStepLimit.type.保护上限电压:
                                itemPrt.prtVoltH = strValue;
                                break;
                            case SysStepLimit.type.截止电压下线:
                                itemPrt.prtEndVoltL = strValue;
                                break;
                            case SysStepLimit.type.截止电压上线:
                                itemPrt.prtEndVoltH = strValue;
                                break;
                            case SysStepLimit.type.CV充电电压下限截止电流延时:
                                itemPrt.prtCVDeltaIDelay = strValue;
                                break;
                            case SysStepLimit.type.保护下限电流:
                                itemPrt.prtCurrL = strValue;
                                break;
                            case SysStepLimit.type.保护上限电流:
                                itemPrt.prtCurrH = strValue;
                                break;
                            case SysStepLimit.type.保护下限容量:
                                itemPrt.prtCapL = strValue;
                                break;
                            case SysStepLimit.type.保护上限容量:
                                itemPrt.prtCapH = strValue;
                                break;
                            case SysStepLimit.type.容量单位:
                                // A blank cell clears the current range instead of keeping the
                                // previous one.
                                if (cell.Value == null || string.IsNullOrWhiteSpace(cell.Value.ToString()))
                                {
                                    itemPrt.CurrRange = string.Empty;
                                    break;
                                }
                                strValue = cell.Value.ToString();
                                // The display value is parsed, converted to base current, and then
                                // mapped to a range code. The sign of _currRange selects which
                                // form GetBaseCurrRange uses. double.Parse throws on text that is
                                // not a number in the current culture.
                                double dValue = double.Parse(strValue);
                                dValue = this._sysConfig.SysUnit.ToBaseValue(dValue, Common.Unit.type.电流);
                                itemPrt.CurrRange = Common.Unit.GetBaseCurrRange(dValue, this._currRange < 0f).ToString();
                                break;
                            case SysStepLimit.type.保护功率上限:
                                itemPrt.prtPowerH = strValue;
                                break;
                            case SysStepLimit.type.保护功率下限:
                                itemPrt.prtPowerL = strValue;
                                break;
                            case SysStepLimit.type.输出延时时间:
                                itemPrt.delayTime = strValue;
                                break;
                            case SysStepLimit.type.补助保护下限电压:
                                itemPrt.auxPrtVoltL = strValue;
                                break;
                            case SysStepLimit.type.补助保护上限电压:
                                itemPrt.auxPrtVoltH = strValue;
                                break;
                            case SysStepLimit.type.补助保护下限温度:
                                itemPrt.auxPrtTempL = strValue;
                                break;
                            case SysStepLimit.type.补助保护上限温度:
                                itemPrt.auxPrtTempH = strValue;
                                break;
                            case SysStepLimit.type.补助通道压差:
                                itemPrt.auxPrtDiffVolt = strValue;
                                break;
                            case SysStepLimit.type.步骤间傍路时间:
                                itemPrt.delayStep = strValue;
                                break;
                            case SysStepLimit.type.连续CELL傍路时间:
                                itemPrt.delayContinue = strValue;
                                break;
                            case SysStepLimit.type.主补助通道偏移时间:
                                itemPrt.delayMainAux = strValue;
                                break;
                            case SysStepLimit.type.补助连续测定温度判断上限温度:
                                itemPrt.auxTempContinueH = strValue;
                                break;
                            case SysStepLimit.type.补助连续测定温度判断下限温度:
                                itemPrt.auxTempContinueL = strValue;
                                break;
                            case SysStepLimit.type.恒温箱上限温度:
                                itemPrt.TempBoxTempH = strValue;
                                break;
                            case SysStepLimit.type.恒温箱下限温度:
                                itemPrt.TempBoxTempL = strValue;
                                break;
                            case SysStepLimit.type.恒温箱上限压力:
                                itemPrt.TempBoxPressH = strValue;
                                break;
                            case SysStepLimit.type.恒温箱下限压力:
                                itemPrt.TempBoxPressL = strValue;
                                break;
                            case SysStepLimit.type.终止电压跳变检查:
                                itemPrt.voltJumpValue = strValue;
                                break;
                            case SysStepLimit.type.终止CELL突变PACK判定的电压跳变检查:
                                itemPrt.VoltJumpDiff = strValue;
                                break;
                            case SysStepLimit.type.电压检查:
                                itemPrt.voltInspect = strValue;
                                break;
                            case SysStepLimit.type.电压检查条件:
                                itemPrt.voltInspectCnd = strValue;
                                break;
                            case SysStepLimit.type.保护下限电压连续延时时间:
                                itemPrt.prtVoltLContinueDelayTime = strValue;
                                break;
                            case SysStepLimit.type.静置ΔV上限值:
                                itemPrt.DeltaVUpper = strValue;
                                break;
                            case SysStepLimit.type.静置ΔV下限值:
                                itemPrt.DeltaVLower = strValue;
                                break;
                            case SysStepLimit.type.静置ΔI上限值:
                                itemPrt.DeltaIUpper = strValue;
                                break;
                            case SysStepLimit.type.静置ΔI下限值:
                                itemPrt.DeltaILower = strValue;
                                break;
                            case SysStepLimit.type.预约充电放电暂停:
                                itemPrt.PresetReserveTimePause = strValue;
                                break;
                            case SysStepLimit.type.电压区间压差模式:
                                itemPrt.VoltIntervalDiff = cell.Value as VoltIntervalDiffParam;//电压区间压差模式
                                break;
                            case SysStepLimit.type.开始步骤后电压功能屏蔽时间:
                                itemPrt.StepStartVoltDelay = strValue;
                                break;
                            case SysStepLimit.type.开始步骤后电流功能屏蔽时间:
                                itemPrt.StepStartCurrDelay = strValue;
                                break;
                            case SysStepLimit.type.开始步骤后电流下限功能屏蔽时间:
                                itemPrt.StepStartCurrLowerDelay = strValue;
                                break;
                            case SysStepLimit.type.充电放电时间校正:
                                itemPrt.ChgDchgTimePrt = strValue;
                                break;
                            case SysStepLimit.type.充电初始电压设约值:
                                itemPrt.ChgDchgStartVoltRate = strValue;
                                break;
                            case SysStepLimit.type.循环充电容量变化检查:
                                itemPrt.CycleCCapChange = strValue;
                                break;
                            case SysStepLimit.type.循环放电容量变化检查:
                                itemPrt.CycleDCapChange = strValue;
                                break;
                            case SysStepLimit.type.循环容量检查:
                                itemPrt.CycleEndCCap = strValue;
                                break;
                            case SysStepLimit.type.平台电压1:
                                itemPrt.platVolt1 = strValue;
                                break;
                            case SysStepLimit.type.平台电压2:
                                itemPrt.platVolt2 = strValue;
                                break;
                            case SysStepLimit.type.平台电压3:
                                itemPrt.platVolt3 = strValue;
                                break;
                            case SysStepLimit.type.容量累计使能:
                                itemPrt.CycleCapEnable = cell.Value as CycleCapEnableType;
                                break;
                            case SysStepLimit.type.次数计数使能:
                                itemPrt.CapCountEnable = cell.Value as CapCountEnableType;
                                break;
                            case SysStepLimit.type.压力变化率:
                                itemPrt.PressRate = cell.Value as RateParam;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills limit fields from the extra "Other" value list. Entries with neither text nor an
        /// object are skipped, so they never clear a field that is already set.
        /// </summary>
        private void GetOtherStepValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            foreach (StepValueParam item in otherValue.ListStepValue)
            {
                if (!String.IsNullOrWhiteSpace(item.Value) || item.Value2 != null)
                {
                    Common.Unit.type t = SysStepLimit.UnitType(item.Type);
                    // Converted with the unit of the entry's own type. Types that store item.Value
                    // or item.Value2 directly ignore this result.
                    string strValue = this._sysConfig.SysUnit.ToBaseValueStr(item.Value, t);
                    SysStepLimit.type limitType = item.Type;
                    switch (limitType)
                    {
                        // These kinds are read elsewhere or not at all on this path, so they are
                        // ignored here.
                        case SysStepLimit.type.動作:
                        case SysStepLimit.type.上限C率:
                        case SysStepLimit.type.截止C率:
                            break;
                        case SysStepLimit.type.上限容量:
                            limitItem.limitCap = strValue;
                            break;
                        case SysStepLimit.type.上限EG:
                            limitItem.limitEng = strValue;
                            break;
                        case SysStepLimit.type.截止DV:
                            limitItem.cutoffDV = strValue;
                            break;
                        case SysStepLimit.type.上限功率:
                            limitItem.limitPow = strValue;
                            break;
                        case SysStepLimit.type.上限IR:
                            limitItem.limitIr = strValue;
                            break;
                        case SysStepLimit.type.截止电流:
                            limitItem.cutoffCurr = strValue;
                            break;
                        case SysStepLimit.type.截止电压:
                            limitItem.cutoffVolt = strValue;
                            break;
                        case SysStepLimit.type.补助上限单体电压:
                            limitItem.auxLimitVoltH = strValue;
                            break;
                        case SysStepLimit.type.补助下线单体电压:
                            limitItem.auxLimitVoltL = strValue;
                            break;
                        case SysStepLimit.type.补助上限温度:
                            limitItem.auxLimitTempH = strValue;
                            break;
                        case SysStepLimit.type.补助下限温度:
                            limitItem.auxLimitTempL = strValue;
                            break;
                        case SysStepLimit.type.补助充电上限电压:
                            limitItem.auxLimitVolt = strValue;
                            break;
                        case SysStepLimit.type.化成压力:
                            // These three values, and the minimum step time below, are stored as
                            // entered, without unit conversion.
                            limitItem.FormationPressure = item.Value;
                            break;
                        case SysStepLimit.type.截止SOC:
                            limitItem.cutoffSOC = item.Value;
                            break;
                        case SysStepLimit.type.切换电压至CV充电:
                            limitItem.ChangeCVPre = item.Value;
                            break;
                        case SysStepLimit.type.限界値2:
                            // On this path, 限界値2 is written into LimitExpression1 and 限界値1 is
                            // written into LimitExpression2. The tag set on each object keeps the
                            // kind it came from. 途中EXIT also writes LimitExpression1, so whichever
                            // entry comes later in the list replaces the earlier one.
                            limitItem.LimitExpression1 = item.Value2 as ConditionStep;
                            if (limitItem.LimitExpression1 != null)
                            {
                                limitItem.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.限界値2;
                            }
                            break;
                        case SysStepLimit.type.水冷:
                            limitItem.WaterCooler = item.Value2 as WaterCoolerParam;
                            break;
                        case SysStepLimit.type.环境箱:
                            limitItem.Environment = item.Value2 as EnvironmentParam;
                            break;
                        case SysStepLimit.type.BMS保护限界:
                            BmsLimitParam tmp = item.Value2 as BmsLimitParam;
                            if (tmp != null)
                            {
                                limitItem.BmsLimit = tmp.Clone();
                            }
                            else
                            {
                                limitItem.BmsLimit = tmp;
                            }
                            break;
                        case SysStepLimit.type.信号判定:
                            BmsChgDchgLimitParam tmp2 = item.Value2 as BmsChgDchgLimitParam;
                            if (tmp2 != null)
                            {
                                limitItem.SignalLimit = tmp2.Clone();
                            }
                            else
                            {
                                limitItem.SignalLimit = tmp2;
                            }
                            break;
                        case SysStepLimit.type.BMS保护值设定:
                            BmsPrtSetValue tmp3 = item.Value2 as BmsPrtSetValue;
                            if (tmp3 != null)
                            {
                                limitItem.BmsPrtValue = tmp3.Clone();
                            }
                            else
                            {
                                limitItem.BmsPrtValue = tmp3;
                            }
                            break;
                        case SysStepLimit.type.BMS通信时间:
                            BmsCommTimeParam tmp4 = item.Value2 as BmsCommTimeParam;
                            if (tmp4 != null)
                            {
                                limitItem.BmsCommTime = tmp4.Clone();
                            }
                            else
                            {
                                limitItem.BmsCommTime = tmp4;
                            }
                            break;
                        case SysStepLimit.type.步骤最小时间:
                            limitItem.StepMinDuration = item.Value;
                            break;
                        case SysStepLimit.type.截止绝对时间:
                            CutoffAbsTimeParam tmp5 = item.Value2 as CutoffAbsTimeParam;
                            if (tmp5 != null)
                            {
                                limitItem.CutoffAbsTime = tmp5.Clone();
                            }
                            else
                            {
                                // A null or wrong-typed object clears the cutoff time.
                                limitItem.CutoffAbsTime = null;
                            }
                            break;
                        case SysStepLimit.type.限界値1:
                            limitItem.LimitExpression2 = item.Value2 as ConditionStep;
                            if (limitItem.LimitExpression2 != null)
                            {
                                limitItem.LimitExpression2.LimitExpressionType = ConditionStep.LimitConditionType.限界値1;
                            }
                            break;
                        case SysStepLimit.type.途中EXIT:
                            limitItem.LimitExpression1 = item.Value2 as ConditionStep;
                            if (limitItem.LimitExpression1 != null)
                            {
                                limitItem.LimitExpression1.LimitExpressionType = ConditionStep.LimitConditionType.途中EXIT;
                            }
                            break;
                        case SysStepLimit.type.起始dVdt值限界:
                            limitItem.dVdtValue = item.Value2 as dVdtParam;
                            break;
                        case SysStepLimit.type.CAP累计开始值:
                            limitItem.CapEngStartValue = item.Value2 as CapEngStart;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills protection and record fields from the "Other" protection list. The object-valued
        /// and paired types are handled first, whether or not Value1 is blank. Only the remaining
        /// types need a non-blank Value1.
        /// </summary>
        private void GetSingleStepPrtValue(OtherValue otherValue, StepItem stepItem)
        {
            StepPrtItem itemPrt = stepItem.Prt;
            foreach (StepPrtParam item in otherValue.ListStepPrt)
            {
                Common.Unit.type t = SysStepLimit.UnitType(item.Type);
                if (item.Type == SysStepLimit.type.预定复归时间)
                {
                    // Each half is set only when present, so a blank time or voltage keeps the
                    // value already in itemPrt.
                    if (!String.IsNullOrWhiteSpace(item.Value1))
                    {
                        string strTime = this._sysConfig.SysUnit.ToBaseValueStr(item.Value1, Common.Unit.type.时间);
                        itemPrt.prtBfgsTime = strTime;
                    }
                    if (!String.IsNullOrWhiteSpace(item.Value2))
                    {
                        string strVal = this._sysConfig.SysUnit.ToBaseValueStr(item.Value2, Common.Unit.type.电压);
                        itemPrt.prtBfgsVolt = strVal;
                    }
                }
                else if (item.Type == SysStepLimit.type.记录满足的条件)
                {
                    stepItem.Limit.record1 = item.Value3 as RecordStep;
                }
                else if (item.Type == SysStepLimit.type.记录满足的条件2)
                {
                    stepItem.Limit.record2 = item.Value3 as RecordStep;
                }
                else if (item.Type == SysStepLimit.type.记录满足的条件3)
                {
                    stepItem.Limit.record3 = item.Value3 as RecordStep;
                }
                else if (item.Type == SysStepLimit.type.最高上下限温度)
                {
                    itemPrt.TempFloww = item.Value3 as TempFlow;
                }
                else if (item.Type == SysStepLimit.type.循环内部阻抗特殊校正)
                {
                    // The IR fields change only when a CycleIRParam is present. Its four numbers
                    // are converted separately as voltage, voltage, resistance and current, and
                    // the current section is copied as is.
                    CycleIRParam tmp = item.Value3 as CycleIRParam;
                    if (tmp != null)
                    {
                        itemPrt.CycleIRDiffVolt = _sysConfig.SysUnit.ToBaseValueStr(tmp.DiffVolt, Common.Unit.type.电压);
                        itemPrt.CycleIRMainAuxDiffVolt = _sysConfig.SysUnit.ToBaseValueStr(tmp.MainAuxDiffVolt, Common.Unit.type.电压);
                        itemPrt.CycleIR = _sysConfig.SysUnit.ToBaseValueStr(tmp.CycleIRValue, Common.Unit.type.电阻);
                        itemPrt.CycleIrDiffCurr = _sysConfig.SysUnit.ToBaseValueStr(tmp.DiffCurr, Common.Unit.type.电流);
                        itemPrt.CycleIrCurrSectionn = tmp.CurrSection;
                    }
                }
                else if (item.Type == SysStepLimit.type.电压变化量判断)
                {
                    // Both values are converted without a blank check, so blank text goes straight
                    // to ToBaseValueStr. Value1 is converted with the temperature unit and Value2
                    // with the time unit.
                    itemPrt.DTemp = _sysConfig.SysUnit.ToBaseValueStr(item.Value1, Common.Unit.type.温度);
                    itemPrt.DTime = _sysConfig.SysUnit.ToBaseValueStr(item.Value2, Common.Unit.type.时间);
                }
                else if (item.Type == SysStepLimit.type.充电初始电压设约值)
                {
                    // Value1 is converted with the time unit and Value2 with the voltage unit.
                    itemPrt.ChgDchgStartVoltRate = _sysConfig.SysUnit.ToBaseValueStr(item.Value1, Common.Unit.type.时间);
                    itemPrt.ChgDchgStartVoltRateVolt = _sysConfig.SysUnit.ToBaseValueStr(item.Value2, Common.Unit.type.电压);
                }
                else if (item.Type == SysStepLimit.type.电压区间压差模式)
                {
                    itemPrt.VoltIntervalDiff = item.Value3 as VoltIntervalDiffParam;
                }
                else if (item.Type == SysStepLimit.type.容量累计使能)
                {
                    itemPrt.CycleCapEnable = item.Value3 as CycleCapEnableType;
                }
                else if (item.Type == SysStepLimit.type.次数计数使能)
                {
                    itemPrt.CapCountEnable = item.Value3 as CapCountEnableType;
                }
                else if (item.Type == SysStepLimit.type.备考)
                {
                    // Stored as entered, and it may be null or blank.
                    itemPrt.Remark = item.Value1;
                }
                else if (item.Type == SysStepLimit.type.压力变化率)
                {
                    itemPrt.PressRate = item.Value3 as RateParam;
                }
                else if (!String.IsNullOrWhiteSpace(item.Value1))
                {
                    // The unit comes from the entry's own type, which is computed at the top of
                    // the loop.
                    string strValue = this._sysConfig.SysUnit.ToBaseValueStr(item.Value1, t);
                    SysStepLimit.type limitType = item.Type;
                    switch (limitType)
                    {
                        case SysStepLimit.type.记录时间:
                            itemPrt.recordTime = strValue;
                            break;
                        case SysStepLimit.type.记录电压:
                            itemPrt.recordVolt = strValue;
                            break;
                        case SysStepLimit.type.记录电流:
                            itemPrt.recordCurr = strValue;
                            break;
                        case SysStepLimit.type.记录时间补助:
                            itemPrt.auxRecordTime = strValue;
                            break;
                        case SysStepLimit.type.记录电压补助:
                            itemPrt.auxRecordVolt = strValue;
                            break;
                        case SysStepLimit.type.记录温度补助:
                            itemPrt.auxRecordTemp = strValue;
                            break;
                        case SysStepLimit.type.保护下限电压:
                            itemPrt.prtVoltL = strValue;
                            break;
                        case SysStepLimit.type.保护上限电压:
                            itemPrt.prtVoltH = strValue;
                            break;
                        case SysStepLimit.type.截止电压下线:
                            itemPrt.prtEndVoltL = strValue;
                            break;
                        case SysStepLimit.type.截止电压上线:
                            itemPrt.prtEndVoltH = strValue;
                            break;
                        case SysStepLimit.type.CV充电电压下限截止电流延时:
                            itemPrt.prtCVDeltaIDelay = strValue;
                            break;
                        case SysStepLimit.type.保护下限电流:
                            itemPrt.prtCurrL = strValue;
                            break;
                        case SysStepLimit.type.保护上限电流:
                            itemPrt.prtCurrH = strValue;
                            break;
                        case SysStepLimit.type.保护下限容量:
                            itemPrt.prtCapL = strValue;
                            break;
                        case SysStepLimit.type.保护上限容量:
                            itemPrt.prtCapH = strValue;
                            break;
                        case SysStepLimit.type.输出延时时间:
                            itemPrt.delayTime = strValue;
                            break;
                        case SysStepLimit.type.补助保护下限电压:
                            itemPrt.auxPrtVoltL = strValue;
                            break;
                        case SysStepLimit.type.补助保护上限电压:
                            itemPrt.auxPrtVoltH = strValue;
                            break;
                        case SysStepLimit.type.补助保护下限温度:
                            itemPrt.auxPrtTempL = strValue;
                            break;
                        case SysStepLimit.type.补助保护上限温度:
                            itemPrt.auxPrtTempH = strValue;
                            break;
                        case SysStepLimit.type.补助通道压差:
                            itemPrt.auxPrtDiffVolt = strValue;
                            break;
                        case SysStepLimit.type.步骤间傍路时间:
                            itemPrt.delayStep = strValue;
                            break;
                        case SysStepLimit.type.连续CELL傍路时间:
                            itemPrt.delayContinue = strValue;
                            break;
                        case SysStepLimit.type.主补助通道偏移时间:
                            itemPrt.delayMainAux = strValue;
                            break;
                        case SysStepLimit.type.补助连续测定温度判断上限温度:
                            itemPrt.auxTempContinueH = strValue;
                            break;
                        case SysStepLimit.type.补助连续测定温度判断下限温度:
                            itemPrt.auxTempContinueL = strValue;
                            break;
                        case SysStepLimit.type.恒温箱上限温度:
                            itemPrt.TempBoxTempH = strValue;
                            break;
                        case SysStepLimit.type.恒温箱下限温度:
                            itemPrt.TempBoxTempL = strValue;
                            break;
                        case SysStepLimit.type.恒温箱上限压力:
                            itemPrt.TempBoxPressH = strValue;
                            break;
                        case SysStepLimit.type.恒温箱下限压力:
                            itemPrt.TempBoxPressL = strValue;
                            break;
                        case SysStepLimit.type.终止电压跳变检查:
                            itemPrt.voltJumpValue = strValue;
                            break;
                        case SysStepLimit.type.终止CELL突变PACK判定的电压跳变检查:
                            itemPrt.VoltJumpDiff = strValue;
                            break;
                        case SysStepLimit.type.电压检查:
                            itemPrt.voltInspect = strValue;
                            break;
                        case SysStepLimit.type.电压检查条件:
                            itemPrt.voltInspectCnd = strValue;
                            break;
                        case SysStepLimit.type.保护下限电压连续延时时间:
                            itemPrt.prtVoltLContinueDelayTime = strValue;
                            break;
                        case SysStepLimit.type.静置ΔV上限值:
                            itemPrt.DeltaVUpper = strValue;
                            break;
                        case SysStepLimit.type.静置ΔV下限值:
                            itemPrt.DeltaVLower = strValue;
                            break;
                        case SysStepLimit.type.静置ΔI上限值:
                            itemPrt.DeltaIUpper = strValue;
                            break;
                        case SysStepLimit.type.静置ΔI下限值:
                            itemPrt.DeltaILower = strValue;
                            break;
                        case SysStepLimit.type.预约充电放电暂停:
                            itemPrt.PresetReserveTimePause = strValue;
                            break;
                        case SysStepLimit.type.辅助电极切换:
                            itemPrt.SwitchAuxElectrode = strValue;
                            break;
                        case SysStepLimit.type.开始步骤后电压功能屏蔽时间:
                            itemPrt.StepStartVoltDelay = strValue;
                            break;
                        case SysStepLimit.type.开始步骤后电流功能屏蔽时间:
                            itemPrt.StepStartCurrDelay = strValue;
                            break;
                        case SysStepLimit.type.开始步骤后电流下限功能屏蔽时间:
                            itemPrt.StepStartCurrLowerDelay = strValue;
                            break;
                        case SysStepLimit.type.充电放电时间校正:
                            itemPrt.ChgDchgTimePrt = strValue;
                            break;
                        case SysStepLimit.type.循环充电容量变化检查:
                            itemPrt.CycleCCapChange = strValue;
                            break;
                        case SysStepLimit.type.循环放电容量变化检查:
                            itemPrt.CycleDCapChange = strValue;
                            break;
                        case SysStepLimit.type.循环容量检查:
                            itemPrt.CycleEndCCap = strValue;
                            break;
                        case SysStepLimit.type.平台电压1:
                            itemPrt.platVolt1 = strValue;
                            break;
                        case SysStepLimit.type.平台电压2:
                            itemPrt.platVolt2 = strValue;
                            break;
                        case SysStepLimit.type.平台电压3:
                            itemPrt.platVolt3 = strValue;
                            break;
                        case SysStepLimit.type.保护功率上限:
                            itemPrt.prtPowerH = strValue;
                            break;
                        case SysStepLimit.type.保护功率下限:
                            itemPrt.prtPowerL = strValue;
                            break;
                        case SysStepLimit.type.容量单位:
                            {
                                // Parses the already converted base-unit string. GetCurrRange
                                // takes no sign flag, unlike the grid path. float.Parse uses the
                                // current culture and throws on text that is not a number.
                                float val = float.Parse(strValue);
                                itemPrt.CurrRange = Common.Unit.GetCurrRange(val).ToString();
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends a copy of each jump condition. The list is never cleared, so calling this twice
        /// for one step duplicates every condition.
        /// </summary>
        private void GetIfStepValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            foreach (ConditionStep item in otherValue.ListIf)
            {
                limitItem.ListCondition.Add(item.Clone());
            }
        }
        /// <summary>
        /// Appends copies, as above, so repeated calls add duplicates.
        /// </summary>
        private void GetDBCStepValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            foreach (DBCcndStep item in otherValue.ListDBC)
            {
                limitItem.ListDBC.Add((DBCcndStep)item.Clone());
            }
        }
        /// <summary>
        /// Appends copies, as above, so repeated calls add duplicates.
        /// </summary>
        private void GetSmbusCndValue(OtherValue otherValue, StepLimitItem limitItem)
        {
            foreach (SmbusCnd item in otherValue.ListSmbusCnd)
            {
                limitItem.ListSmbusCnd.Add((SmbusCnd)item.Clone());
            }
        }


        /// <summary>
        /// 验证单元格
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private bool Validate(DataGridViewCell cell)
        {
            // Counts a cell as set only when its text is not null, empty or whitespace.
            // Object-valued cells depend on what their ToString returns.
            if (cell.Value != null && !String.IsNullOrWhiteSpace(cell.Value.ToString()))
            {
                return true;
            }
            return false;
        }

        ///// <summary>
        ///// 使用Unit得到单位换算后的值
        ///// </summary>
        ///// <param name="cell">单元格</param>
        ///// <param name="t">单位类型</param>
        ///// <returns>基准单位的值</returns>
        private string GetValue(DataGridViewCell cell, Common.Unit.type t)
        {
            // A null cell gives an empty string, which the callers store and which clears the
            // field.
            if (cell.Value == null)
            {
                return String.Empty;
            }

            return this._sysConfig.SysUnit.ToBaseValueStr(cell.Value.ToString(), t);
        }
        /// <summary>
        /// Same as the overload above, but converts through the static SystemUnit with a unit index
        /// rather than this panel's configured units.
        /// </summary>
        private string GetValue(DataGridViewCell cell, Common.Unit.UnitIndex t)
        {
            if (cell.Value == null)
            {
                return String.Empty;
            }

            return Common.SystemUnit.ToBaseValueStr(cell.Value.ToString(), t);
        }


        /// <summary>
        /// 转换新的跳转项目
        /// </summary>
        /// <param name="jumpLine"></param>
        /// <param name="dicDisplayToRealStepID"></param>
        /// <returns></returns>
        public static ConditionStep.jumpType GetHideCtrlStepID(ConditionStep.jumpType jumpLine,
                                                                Dictionary<int, int> dicDisplayToRealStepID
                                                                )
        {
            // Starts as the input so that any value that is not remapped, or any failure below,
            // returns the jump code unchanged.
            ConditionStep.jumpType jumpLine1 = jumpLine;

            try
            {
                // Only codes strictly between 0 and 60672 that have an entry in the map are
                // treated as displayed step numbers. Zero, negative codes and codes at or above
                // the bound pass through as they are. For example, with a map {3→5}, a jump to 3
                // becomes 5 and a jump to 4 stays 4.
                if (0 < (int)jumpLine && (int)jumpLine < 60672
                    && dicDisplayToRealStepID.ContainsKey((int)jumpLine)
                    )
                {
                    // The map's value is cast back to the jump type, so the result is the real
                    // step number.
                    jumpLine1 = (ConditionStep.jumpType)dicDisplayToRealStepID[(int)jumpLine];
                }
                return jumpLine1;
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the caller gets the unmapped code back.
                LogFile.LogErr(ex.ToString());
                return jumpLine1;
            }
        }
    }
}
