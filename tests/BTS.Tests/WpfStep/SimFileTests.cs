/*
 * Loads simulation data for a step from a text file and from an xlsx sheet through SimFile. Text
 * rows may split time and value with a space, a tab or a comma. With the Time type, the times in
 * the file are durations that are added up into cumulative times. A non-numeric row either fails
 * the load, with its file row named in SimFile.ErrCode, or is skipped.
 */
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
            // Row 1 is a header; rows 2 to 4 use a space, a tab and a comma as separators; row 5
            // lies outside the range and must be ignored.
            File.WriteAllLines(path, new[] { "time value", "2 100", "3\t-50", "4,25", "1 7" });
            try
            {
                Step step = new Step();
                StepItem item = new StepItem();
                // StartRow and EndRow count file rows with the header included, so 2 to 4 picks
                // the three data rows.
                item.Limit.simStep = new SimStepParam
                {
                    ResourceTypee = SimStepParam.ResourceType.File,
                    TimeTypee = SimStepParam.TimeType.Time,
                    SimPath = path,
                    StartRow = 2,
                    EndRow = 4,
                };
                step.ListStep.Add(item);

                // An empty string means the load raised no error.
                Assert.Equal(string.Empty, SimFile.LoadSimFile(step));
                var data = item.Limit.simStep.ListSimData;
                // The durations 2, 3 and 4 add up to the times 2, 5 and 9.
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
            // The bad value is on file row 3, which ErrCode must name.
            File.WriteAllLines(path, new[] { "time value", "1 2", "x 3" });
            try
            {
                // The arguments are the path, start row 2, end row 100 past the file's end, and
                // the flag for bad rows. With false the load gives null; with true the bad row is
                // skipped and the one good row is kept.
                Assert.Null(SimFile.LoadAndCheckTxtSimFile(path, 2, 100, false));
                Assert.Contains("3", SimFile.ErrCode);
                Assert.Single(SimFile.LoadAndCheckTxtSimFile(path, 2, 100, true));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ExportedSheetLoadsBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "sim_" + Path.GetRandomFileName() + ".xlsx");
            try
            {
                using (XlsxStreamWriter writer = new XlsxStreamWriter(path))
                {
                    XlsxStreamWriter.UseSheet sheet = writer.OpenSheet("sheet1");
                    sheet[1, 1].ValueNumeric = 0.5;
                    sheet[1, 2].ValueNumeric = 1000;
                    sheet[2, 1].ValueNumeric = 1.5;
                    sheet[2, 2].ValueNumeric = -200;
                    writer.Save();
                }

                // Start, end and the column indexes go by ref. Rows count from 1 and columns from
                // 0, so columns 0 and 1 are the sheet's first two, holding time and value.
                int start = 1, end = 100, timeCol = 0, valueCol = 1;
                SimStepParam.type type = SimStepParam.type.invalid;
                var data = SimFile.LoadAndCheckExcelSimFile(path, 1, ref start, ref end, ref timeCol, ref valueCol, false, ref type);

                // End 100 is cut back to 2, the last row the sheet holds.
                Assert.Equal(2, end);
                Assert.Equal(new[] { 0.5, 1.5 }, data.ConvertAll(d => d.TimeData).ToArray());
                Assert.Equal(new[] { 1000.0, -200.0 }, data.ConvertAll(d => d.ValueData).ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
