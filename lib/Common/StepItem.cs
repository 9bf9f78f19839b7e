/*
 * One step of the step table for non-9 devices: ID, type, remark, limit, protection, advanced
 * protection, other settings and an optional sub-step table. Limit, Prt, Telletia and Other start
 * as empty objects, while Atl and SubStep start null.
 */
using System;

namespace Common
{
    /// <summary>
    /// 工步表中的一个工步
    /// </summary>
    public class StepItem
    {
        public int StepID;
        public StepType.type StepTypee = StepType.type.None;
        public string Remark = "";
        public StepLimitItem Limit = new StepLimitItem();
        /// <summary>
        /// 保护与记录参数
        /// </summary>
        public StepPrtItem Prt = new StepPrtItem();
        /// <summary>
        /// 高级保护与 ATL 保护，没有设置时为空
        /// </summary>
        public StepTelletiaPrtItem Telletia = new StepTelletiaPrtItem();
        public StepTelletiaPrtItem Atl;
        public StepOtherItem Other = new StepOtherItem();
        /// <summary>
        /// 子工步(子工步工步的工步表)，不是子工步为空
        /// </summary>
        public Step SubStep;

        public StepItem()
        {
        }

        public StepItem(StepType.type t)
        {
            // Only the type is set; StepID stays 0 until assigned.
            StepTypee = t;
        }
    }
}
