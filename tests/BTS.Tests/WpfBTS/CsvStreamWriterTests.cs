/*
 * Fills a CsvStreamWriter cell by cell, with rows and columns counted from 1, saves it, and checks
 * the lines written to a temporary file.
 */
using System.IO;
using System.Text;
using WpfBTS.Utils;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 log export (UcSearchDataViewModel.ExportLogDataCmd): cells are filled by [row, column]
    /// from 1 and written as CSV.
    /// </summary>
    public class CsvStreamWriterTests
    {
        [Fact]
        public void SaveWritesRowsWithQuotedCellsAndEmptyGaps()
        {
            string path = Path.Combine(Path.GetTempPath(), "csv_" + System.Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                var print = new CsvStreamWriter(path);
                print[1, 1] = "index";
                print[1, 3] = "event";
                print[2, 1] = "1";
                print[2, 2] = "2024.01.05 08:00:00";
                print[2, 3] = "say \"hi\", then stop";
                print.Save(false);

                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                // Row 1 has nothing in column 2, which comes out as an empty field between two
                // commas. The cell holding quotes and a comma is wrapped in quotes, with each
                // inner quote doubled. The date with its space stays bare.
                Assert.Equal(new[] { "index,,event", "1,2024.01.05 08:00:00,\"say \"\"hi\"\", then stop\"" }, lines);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
