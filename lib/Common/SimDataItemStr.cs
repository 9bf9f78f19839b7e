/*
 * The raw text of one file row; a missing cell stays empty.
 */
namespace Common
{
    /// <summary>
    /// 模拟文件中读出的一行数据(原文)
    /// </summary>
    public class SimDataItemStr
    {
        public string TimeData { get; set; } = string.Empty;
        public string ValueData { get; set; } = string.Empty;
    }
}
