/*
 * Holds one allowed error count for each of three protection stages, three bytes where zero means
 * unset; IsEmpty reports whether no stage has a count.
 */
namespace Common
{
    /// <summary>
    /// 三段波动保护各自允许的出错次数
    /// </summary>
    public class ErrorCount
    {
        public byte[] Count = new byte[3];

        /// <summary>
        /// 三段都未设出错次数
        /// </summary>
        public bool IsEmpty()
        {
            foreach (byte b in Count)
            {
                if (b != 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
