/*
 * Carries one menu action from the other-parameters window: the source step, a step range or the
 * all-rows choice, and the protections and conditions to apply. Each list starts empty, so
 * handlers can iterate over it without a null check.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 其他参数窗口的菜单事件：把保护、条件、DBC、SMBUS 条件或 ATL 保护应用到其他工步
    /// </summary>
    public class MenuEvent : EventArgs
    {
        /// <summary>
        /// 发出事件的工步号与工步类型
        /// </summary>
        public int StepID;
        public StepType.type StepType = Common.StepType.type.None;
        /// <summary>
        /// 应用到指定工步时的起止工步号
        /// </summary>
        public int FromStep;
        public int ToStep;
        /// <summary>
        /// 取全部行而非选中行
        /// </summary>
        public bool ApplyAll;
        public ConditionStep.CndType cndType = ConditionStep.CndType.STEP;
        public List<StepPrtParam> ListStepPrt = new List<StepPrtParam>();
        public List<ConditionStep> ListIf = new List<ConditionStep>();
        public List<DBCcndStep> ListDBC = new List<DBCcndStep>();
        public List<SmbusCnd> ListSmbusCnd = new List<SmbusCnd>();
        /// <summary>
        /// Unlike the lists, AtlPrt starts as null.
        /// </summary>
        public StepAtlPrt AtlPrt;
    }
}
