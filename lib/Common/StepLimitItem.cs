/*
 * Holds a step's limit parameters. Plain settings are text, with empty meaning unset. Record
 * conditions, bus conditions, expressions and step-type-specific settings are typed objects that
 * stay null until set, and the two condition lists start empty. StartStepIDInt is the only logic
 * and turns the start step text into a number.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 工步的限制参数：电流、电压、截止条件、跳转
    /// </summary>
    public class StepLimitItem
    {
        /// <summary>
        /// Values are kept as the text entered, so parsing falls to whoever reads them.
        /// </summary>
        public string limitCurr = "";
        public string limitVolt = "";
        public string cutoffVolt = "";
        public string cutoffCurr = "";
        public string stepTime = "";
        public string record = "";
        /// <summary>
        /// 循环/跳转的起始工步号（文字）
        /// </summary>
        public string startStepID = "";
        /// <summary>
        /// Starts as an empty list, not null, as do ListDBC and ListSmbusCnd.
        /// </summary>
        public List<ConditionStep> ListCondition = new List<ConditionStep>();
        public string limitRate = "";
        public string cutoffRate = "";
        public string cycleCount = "";
        public string StepMinDuration = "";
        public string FormationPressure = "";
        public string cutoffSOC = "";
        public string ChangeCVPre = "";
        public string limitCap = "";
        public string limitEng = "";
        public string cutoffDV = "";
        public string limitPow = "";
        public string limitIr = "";
        public string auxLimitVoltH = "";
        public string auxLimitVoltL = "";
        public string auxLimitTempH = "";
        public string auxLimitTempL = "";
        public string auxLimitVolt = "";
        public string limitTime = "";
        /// <summary>
        /// 记录条件，不设为空
        /// </summary>
        public RecordStep record1;
        public RecordStep record2;
        public RecordStep record3;
        /// <summary>
        /// DBC 信号与 SMBUS 寄存器的条件
        /// </summary>
        public List<DBCcndStep> ListDBC = new List<DBCcndStep>();
        public List<SmbusCnd> ListSmbusCnd = new List<SmbusCnd>();
        /// <summary>
        /// 各类工步的参数，不是该类工步时为空
        /// </summary>
        public SimStepParam simStep;
        public ControlStep ctrlValue;
        public FollowStep followValue;
        public PulseStep pulseValue;
        public SlopeStep SlopeValue;
        /// <summary>
        /// 限制条件的表达式
        /// </summary>
        public ConditionStep LimitExpression1;
        public ConditionStep LimitExpression2;
        /// <summary>
        /// 复合的限制参数，不设为空
        /// </summary>
        public WaterCoolerParam WaterCooler;
        public EnvironmentParam Environment;
        public BmsLimitParam BmsLimit;
        public BmsChgDchgLimitParam SignalLimit;
        public BmsPrtSetValue BmsPrtValue;
        public BmsCommTimeParam BmsCommTime;
        public CutoffAbsTimeParam CutoffAbsTime;
        public dVdtParam dVdtValue;
        public CapEngStart CapEngStartValue;

        /// <summary>
        /// startStepID 的数值，空或非数字为 0
        /// </summary>
        public int StartStepIDInt
        {
            get
            {
                int id;
                // int.TryParse with default settings allows surrounding spaces, so " 12" gives 12,
                // while "", "3.5", "abc" and out-of-range text all give 0; 0 therefore also stands
                // for unset.
                return int.TryParse(startStepID, out id) ? id : 0;
            }
        }
    }
}
