/*
 * Runs Step.CheckStep on a one-step program that ends with an END step. A constant-current charge
 * with no current is refused with a LimitCurr error. A constant-power discharge that sets only its
 * power passes with no errors.
 */
using System.Collections.Generic;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class StepCheckTests
    {
        /// <summary>
        /// 工步 item 与结束工步, 按 StepEdit 的检查条件(其量程与设置)检查
        /// </summary>
        static Step Checked(StepItem item)
        {
            // Init fills the default settings that the check condition reads through
            // config.sysSet.
            SysConfigParam config = new SysConfigParam();
            config.Init();
            Step step = new Step();
            step.ListStep.Add(item);
            // END takes StepID 2, so the step under test must use StepID 1.
            step.ListStep.Add(new StepItem(StepType.type.END) { StepID = 2 });
            step.CheckStep(new StepCheckCnd(new List<float> { 1000 }, 1000, 6000, true, 5000, 400, config.sysSet, false, DevType.type.normal, null));
            return step;
        }

        [Fact]
        public void ChargeStepWithoutCurrentIsRefused()
        {
            StepItem chg = new StepItem(StepType.type.CCChg) { StepID = 1 };
            chg.Limit.stepTime = "60";
            // Only a time limit is set, so the missing current is what the check reports.
            Assert.Contains(Checked(chg).ListCheckErr, e => e.Type == SysStepLimit.type.LimitCurr);
        }

        [Fact]
        public void PowerStepNeedsNoCurrent()
        {
            StepItem cp = new StepItem(StepType.type.CPDChg) { StepID = 1 };
            cp.Limit.limitPow = "5";
            Assert.Empty(Checked(cp).ListCheckErr);
        }
    }
}
