/*
 * Reads simulation data for a step from a text or Excel file in two passes. First a loader returns
 * each row as raw text, then CheckData parses that text into numbers. The static ErrCode carries
 * errors between the two passes: each loader clears it on entry and sets it on failure, and
 * CheckData returns null when it is set. For that reason a load and its check must run back to
 * back. LoadSimFile drives this for every file-linked simulation step and stores the parsed list
 * on the step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;

namespace Common
{
    /// <summary>
    /// 模拟工步的数据文件(txt: 每行 时间 值; xls/xlsx: 指定页的时间列与值列), 行号从1开始
    /// </summary>
    public static class SimFile
    {
        /// <summary>
        /// 最近一次读取的错误, 无错误为空
        /// </summary>
        public static string ErrCode { get; private set; } = string.Empty;

        /// <summary>
        /// Excel 列名转序号: A为0, Z为25, AA为26; 无效为-1
        /// </summary>
        public static int ExcelColToIndex(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return -1;
            }
            int index = 0;
            foreach (char c in name.Trim().ToUpper())
            {
                if (c < 'A' || c > 'Z')
                {
                    return -1;
                }
                // This is bijective base 26: each letter counts from 1 to 26, so "AA" gives 1*26+1
                // = 27, and the final -1 turns that into 26.
                index = index * 26 + (c - 'A' + 1);
                // Caps the running value so a long name returns -1 instead of overflowing int.
                if (index > 100000)
                {
                    return -1;
                }
            }
            return index - 1;
        }

        /// <summary>
        /// 序号转 Excel 列名, 负数为空
        /// </summary>
        public static string ExcelColToName(int index)
        {
            string name = string.Empty;
            // The inverse of ExcelColToIndex works 1-based and takes (n-1)%26 as the next letter
            // from the right. Example: index 26 gives n=27 and the letter 'A', then n=1 and 'A'
            // again, so the result is "AA". A negative index skips the loop and returns an empty
            // string.
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
            {
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }

        /// <summary>
        /// 读取文本文件第 nStart 到 nEnd 行, nEnd 改为实际读到的最后一行
        /// </summary>
        public static List<SimDataItemStr> LoadTxtSimFile(string path, int nStart, ref int nEnd)
        {
            ErrCode = string.Empty;
            List<SimDataItemStr> list = new List<SimDataItemStr>();
            if (!File.Exists(path))
            {
                ErrCode = Resource.Resource.simFileNotExist;
                return list;
            }
            // The whole file is read at once, and nEnd is clamped to the line count so the caller
            // learns the last row actually read.
            string[] lines = File.ReadAllLines(path);
            nEnd = Math.Min(nEnd, lines.Length);
            // Rows are 1-based and a start below 1 counts as 1; if the start is past nEnd the list
            // is empty.
            for (int row = Math.Max(nStart, 1); row <= nEnd; row++)
            {
                // Spaces, tabs, commas and semicolons all separate fields, and a run of them
                // counts as one separator; only the first two fields are kept.
                string[] items = lines[row - 1].Split(new char[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                list.Add(new SimDataItemStr()
                {
                    TimeData = items.Length > 0 ? items[0] : string.Empty,
                    ValueData = items.Length > 1 ? items[1] : string.Empty,
                });
            }
            return list;
        }

        /// <summary>
        /// 读取 Excel 第 nSheet 页(从1开始)第 nStart 到 nEnd 行的时间列与值列, nEnd 改为实际读到的最后一行
        /// </summary>
        public static List<SimDataItemStr> LoadExcelSimFile(string path, int nSheet, ref int nStart, ref int nEnd, ref int nTimeCol, ref int nValueCol, ref SimStepParam.type type)
        {
            ErrCode = string.Empty;
            List<SimDataItemStr> list = new List<SimDataItemStr>();
            if (!File.Exists(path))
            {
                ErrCode = Resource.Resource.simFileNotExist;
                return list;
            }
            // FileShare.ReadWrite lets the workbook be read while another program still has it
            // open for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                IWorkbook book = WorkbookFactory.Create(fs);
                if (nSheet < 1 || nSheet > book.NumberOfSheets)
                {
                    ErrCode = string.Format(Resource.Resource1.simSheetErr, nSheet);
                    return list;
                }
                ISheet sheet = book.GetSheetAt(nSheet - 1);
                DataFormatter formatter = new DataFormatter();
                // LastRowNum is 0-based, so adding 1 turns it into the 1-based limit for nEnd.
                nEnd = Math.Min(nEnd, sheet.LastRowNum + 1);
                for (int row = Math.Max(nStart, 1); row <= nEnd; row++)
                {
                    // GetRow returns null for a missing row, which yields an empty item; CheckData
                    // then treats it as a bad row.
                    IRow r = sheet.GetRow(row - 1);
                    // nTimeCol and nValueCol are 0-based cell indexes, the form ExcelColToIndex
                    // returns.
                    list.Add(new SimDataItemStr()
                    {
                        TimeData = r == null ? string.Empty : CellText(r.GetCell(nTimeCol), formatter),
                        ValueData = r == null ? string.Empty : CellText(r.GetCell(nValueCol), formatter),
                    });
                }
            }
            return list;
        }

        private static string CellText(ICell cell, DataFormatter formatter)
        {
            if (cell == null)
            {
                return string.Empty;
            }
            // Numeric cells and numeric formula results use the raw double, so display formatting
            // such as rounding or percent signs cannot change the value. Date cells are numeric
            // too and give their serial number. All other cells use the displayed text.
            if (cell.CellType == CellType.Numeric || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric))
            {
                return cell.NumericCellValue.ToString();
            }
            return formatter.FormatCellValue(cell).Trim();
        }

        public static List<SimDataItem> LoadAndCheckTxtSimFile(string path, int nStart, int nEnd, bool bSkipErrRow)
        {
            List<SimDataItemStr> list = LoadTxtSimFile(path, nStart, ref nEnd);
            return CheckData(list, nStart, bSkipErrRow);
        }

        public static List<SimDataItem> LoadAndCheckExcelSimFile(string path, int nSheet, ref int nStart, ref int nEnd, ref int nTimeCol, ref int nValueCol, bool bSkipErrRow, ref SimStepParam.type type)
        {
            List<SimDataItemStr> list = LoadExcelSimFile(path, nSheet, ref nStart, ref nEnd, ref nTimeCol, ref nValueCol, ref type);
            return CheckData(list, nStart, bSkipErrRow);
        }

        /// <summary>
        /// 文本转数值; 有读取错误或(不跳过时)某行不是数值则返回 null, ErrCode 给出行号
        /// </summary>
        private static List<SimDataItem> CheckData(List<SimDataItemStr> list, int nStart, bool bSkipErrRow)
        {
            // A loader error, such as a missing file or a bad sheet number, stops the check here
            // before any parsing.
            if (!string.IsNullOrWhiteSpace(ErrCode))
            {
                return null;
            }
            List<SimDataItem> data = new List<SimDataItem>();
            for (int i = 0; i < list.Count; i++)
            {
                double time, value;
                // Parsing uses the current culture, the same culture that formatted numeric cells
                // in CellText.
                if (double.TryParse(list[i].TimeData, out time) && double.TryParse(list[i].ValueData, out value))
                {
                    data.Add(new SimDataItem() { TimeData = time, ValueData = value });
                }
                else if (!bSkipErrRow)
                {
                    // The reported row is the 1-based file row: with nStart 5, the third item
                    // (i=2) reports row 7, even when earlier rows were skipped.
                    ErrCode = string.Format(Resource.Resource1.simRowErr, Math.Max(nStart, 1) + i);
                    return null;
                }
            }
            return data;
        }

        /// <summary>
        /// 加载时链接文件的模拟工步: 按工步保存的设置重新读取文件数据; 返回错误信息, 无错误为空
        /// </summary>
        public static string LoadSimFile(Step step)
        {
            // Returns at the first failing step, so later steps stay unloaded while earlier ones
            // already hold their new data.
            foreach (StepItem item in step.ListStep)
            {
                SimStepParam sim = item.Limit.simStep;
                if (sim == null || sim.ResourceTypee != SimStepParam.ResourceType.File)
                {
                    continue;
                }
                List<SimDataItem> list;
                string extension = Path.GetExtension(sim.SimPath ?? string.Empty).ToLower();
                if (extension == ".txt")
                {
                    list = LoadAndCheckTxtSimFile(sim.SimPath, sim.StartRow, sim.EndRow, false);
                }
                else if (extension == ".xls" || extension == ".xlsx")
                {
                    // The settings are copied into locals so the reader's ref parameters do not
                    // change the values saved on the step.
                    int start = sim.StartRow, end = sim.EndRow, timeCol = sim.TimeCol, valueCol = sim.ValueCol;
                    SimStepParam.type type = SimStepParam.type.invalid;
                    list = LoadAndCheckExcelSimFile(sim.SimPath, sim.SimSheet, ref start, ref end, ref timeCol, ref valueCol, false, ref type);
                }
                else
                {
                    return sim.SimPath + ": " + Resource.Resource.invalidSimFilePath;
                }
                // A null result means a read or parse error whose text is in ErrCode; rows are
                // never skipped here, because false is always passed.
                if (list == null)
                {
                    return sim.SimPath + ": " + ErrCode;
                }
                if (list.Count == 0)
                {
                    return sim.SimPath + ": " + Resource.Resource.simDataEmpty;
                }
                // 分段模式的时间为间隔, 工步中保存累加后的绝对时间
                if (sim.TimeTypee == SimStepParam.TimeType.Time)
                {
                    // Example: intervals 1, 2, 3 become the absolute times 1, 3, 6.
                    double sum = 0;
                    foreach (SimDataItem d in list)
                    {
                        sum += d.TimeData;
                        d.TimeData = sum;
                    }
                }
                // The list is stored only after every check passes, and it replaces whatever data
                // the step held before.
                sim.ListSimData = list;
            }
            return string.Empty;
        }
    }
}
