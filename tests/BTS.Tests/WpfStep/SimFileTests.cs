using System.IO;
using Common;
using Xunit;

namespace BTS.Tests.WpfStep
{
    public class SimFileTests
    {
        [Fact]
        public void LinkedSegmentFileLoadsCumulativeTimes()
        {
            string path = Path.Combine(Path.GetTempPath(), "sim_" + Path.GetRandomFileName() + ".txt");
            File.WriteAllLines(path, new[] { "time value", "2 100", "3\t-50", "4,25", "1 7" });
            try
            {
                Step step = new Step();
                StepItem item = new StepItem();
                item.Limit.simStep = new SimStepParam
                {
                    ResourceTypee = SimStepParam.ResourceType.File,
                    TimeTypee = SimStepParam.TimeType.Time,
                    SimPath = path,
                    StartRow = 2,
                    EndRow = 4,
                };
                step.ListStep.Add(item);

                Assert.Equal(string.Empty, SimFile.LoadSimFile(step));
                var data = item.Limit.simStep.ListSimData;
                Assert.Equal(new[] { 2.0, 5.0, 9.0 }, data.ConvertAll(d => d.TimeData).ToArray());
                Assert.Equal(new[] { 100.0, -50.0, 25.0 }, data.ConvertAll(d => d.ValueData).ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NonNumericRowIsReportedWithItsFileRow()
        {
            string path = Path.Combine(Path.GetTempPath(), "sim_" + Path.GetRandomFileName() + ".txt");
            File.WriteAllLines(path, new[] { "time value", "1 2", "x 3" });
            try
            {
                Assert.Null(SimFile.LoadAndCheckTxtSimFile(path, 2, 100, false));
                Assert.Contains("3", SimFile.ErrCode);
                Assert.Single(SimFile.LoadAndCheckTxtSimFile(path, 2, 100, true));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
