/*
 * Lists the file formats a custom report can be exported to: Excel, text, CSV and DBF.
 */
namespace Common
{
    /// <summary>
    /// 自定义报表导出的文件格式
    /// </summary>
    public enum ExportFileType
    {
        Excel,
        Txt,
        Csv,
        Dbf,
    }
}
