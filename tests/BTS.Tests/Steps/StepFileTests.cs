using System.IO;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class StepFileTests
    {
        [Fact]
        public void StepListSavedAndLoadedBackIsEqual()
        {
            Step step = new Step { Creator = "tester", BatteryMass = "1.5" };
            StepItem cc = new StepItem { StepID = 1, StepTypee = StepType.type.CCChg };
            cc.Limit.limitCurr = "2";
            cc.Limit.cutoffVolt = "4.2";
            cc.Limit.ListCondition.Add(new ConditionStep { Variable = "Volt", Compare = ">=", Value = 4.1, StepID = "3" });
            step.ListStep.Add(cc);
            step.ListStep.Add(new StepItem { StepID = 2, StepTypee = StepType.type.Rest });
            step.ListStep.Add(new StepItem { StepID = 3, StepTypee = StepType.type.END });

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                Assert.True(new XmlStep().SaveFile(path, step, "1.0"));
                Step back = new XmlStep().LoadFile(path, "");

                Assert.NotNull(back);
                Assert.Equal("tester", back.Creator);
                Assert.Equal("1.5", back.BatteryMass);
                Assert.Equal(3, back.ListStep.Count);
                Assert.Equal(StepType.type.CCChg, back.ListStep[0].StepTypee);
                Assert.Equal("4.2", back.ListStep[0].Limit.cutoffVolt);
                Assert.Equal("3", back.ListStep[0].Limit.ListCondition[0].StepID);
                Assert.Equal(StepType.type.END, back.ListStep[2].StepTypee);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadingAFileThatIsNoStepFileFailsWithReason()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, "<Other/>");
            try
            {
                Assert.Null(new XmlStep().LoadFile(path, ""));
                Assert.False(string.IsNullOrEmpty(XmlStep.ErrCode));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
