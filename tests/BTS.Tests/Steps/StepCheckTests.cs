using System.Collections.Generic;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class StepCheckTests
    {
        [Fact]
        public void ChargeStepWithoutCurrentIsRefused()
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            Step step = new Step();
            StepItem chg = new StepItem(StepType.type.CCChg) { StepID = 1 };
            chg.Limit.stepTime = "60";
            step.ListStep.Add(chg);
            step.ListStep.Add(new StepItem(StepType.type.END) { StepID = 2 });

            // the condition StepEdit's check builds from its ranges and settings
            step.CheckStep(new StepCheckCnd(new List<float> { 1000 }, 1000, 6000, true, 5000, 400, config.sysSet, false, DevType.type.normal, null));

            Assert.Contains(step.ListCheckErr, e => e.Type == SysStepLimit.type.LimitCurr);
        }
    }
}
