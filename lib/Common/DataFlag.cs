/*
 * Enum of the flag kinds a data record may carry.
 */
namespace Common
{
    /// <summary>
    /// 数据记录的标志
    /// </summary>
    public class DataFlag
    {
        public enum type
        {
            Normal,
            Free
        }
    }
}
