/*
 * Collects cells in a sparse map of rows to columns, both sorted, then on Save writes a
 * rectangular CSV in which unset cells become empty fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace WpfBTS.Utils
{
    /// <summary>
    /// 按 [行, 列] (从 1 开始) 填写单元格, Save 时写成 CSV 文件 (UTF-8 带 BOM, Excel 可直接打开);
    /// 含逗号、引号或换行的值加引号, 引号写两遍
    /// </summary>
    public class CsvStreamWriter
    {
        private readonly string _fileName;
        /// <summary>
        /// Row number maps to column number maps to text; only cells that were assigned exist here.
        /// </summary>
        private readonly SortedDictionary<int, SortedDictionary<int, string>> _rows = new SortedDictionary<int, SortedDictionary<int, string>>();

        public CsvStreamWriter(string fileName)
        {
            _fileName = fileName;
        }

        public string this[int row, int col]
        {
            get
            {
                SortedDictionary<int, string> cells;
                string value;
                // An unset cell reads as an empty string, which Save writes as an empty field.
                return _rows.TryGetValue(row, out cells) && cells.TryGetValue(col, out value) ? value : string.Empty;
            }
            set
            {
                SortedDictionary<int, string> cells;
                if (!_rows.TryGetValue(row, out cells))
                {
                    cells = new SortedDictionary<int, string>();
                    _rows[row] = cells;
                }
                cells[col] = value;
            }
        }

        /// <summary>
        /// 写文件; bAppend 为真时接在已有文件之后, 否则覆盖
        /// </summary>
        public void Save(bool bAppend)
        {
            // Width is the largest column index in any row and height is the largest row index,
            // e.g. cells [1,1] and [3,2] give three lines of two fields each, the middle line
            // being just a comma.
            int colCount = _rows.Count == 0 ? 0 : _rows.Values.Max(c => c.Count == 0 ? 0 : c.Keys.Max());
            int rowCount = _rows.Count == 0 ? 0 : _rows.Keys.Max();
            using (StreamWriter sw = new StreamWriter(_fileName, bAppend, new UTF8Encoding(true)))
            {
                // The loops start at 1, so cells set at row or column 0 or below are kept but
                // never written.
                for (int row = 1; row <= rowCount; row++)
                {
                    List<string> line = new List<string>();
                    for (int col = 1; col <= colCount; col++)
                    {
                        line.Add(Escape(this[row, col]));
                    }
                    sw.WriteLine(string.Join(",", line));
                }
            }
        }

        private static string Escape(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                // For example a"b,c is written as "a""b,c" inside outer quotes.
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
