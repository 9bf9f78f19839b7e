/*
 * Builds an xlsx workbook in memory with NPOI and writes it to the path given at construction only
 * when Save is called. OpenSheet returns a wrapper over an existing or new sheet, and its indexer
 * gives 1-based cell access. Call Save before Dispose, because Dispose closes the workbook.
 */
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Common
{
    /// <summary>
    /// 写 xlsx 文件: 打开页, 按行列(从1开始)写单元格, Save 写入文件
    /// </summary>
    public class XlsxStreamWriter : IDisposable
    {
        private readonly string _path;
        private readonly XSSFWorkbook _book = new XSSFWorkbook();

        public XlsxStreamWriter(string path)
        {
            _path = path;
        }

        public UseSheet OpenSheet(string name)
        {
            ISheet sheet = _book.GetSheet(name) ?? _book.CreateSheet(name);
            return new UseSheet(sheet);
        }

        public void Save()
        {
            // FileMode.Create overwrites any existing file at the path.
            using (FileStream fs = new FileStream(_path, FileMode.Create, FileAccess.Write))
            {
                _book.Write(fs);
            }
        }

        public void Dispose()
        {
            _book.Close();
        }

        public class UseSheet
        {
            private readonly ISheet _sheet;

            internal UseSheet(ISheet sheet)
            {
                _sheet = sheet;
            }

            /// <summary>
            /// 列宽, 单位为字符宽度
            /// </summary>
            public void SetColumnWidth(int col, double width)
            {
                // NPOI widths are in 1/256 of a character, so a width of 10.5 gives 2688; col is
                // 1-based.
                _sheet.SetColumnWidth(col - 1, (int)(width * 256));
            }

            public UseCell this[int row, int col]
            {
                get
                {
                    // Reading a cell creates its row and cell when they are missing, so even a
                    // lookup adds an empty cell to the saved file.
                    IRow r = _sheet.GetRow(row - 1) ?? _sheet.CreateRow(row - 1);
                    return new UseCell(r.GetCell(col - 1) ?? r.CreateCell(col - 1));
                }
            }
        }

        public class UseCell
        {
            private readonly ICell _cell;

            internal UseCell(ICell cell)
            {
                _cell = cell;
            }

            public double ValueNumeric
            {
                get { return _cell.NumericCellValue; }
                set { _cell.SetCellValue(value); }
            }
        }
    }
}
