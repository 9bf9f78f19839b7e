/*
 * Two switches, for capacity accumulation and for counting; ToString prints them as 1 or 0, e.g.
 * "1,0".
 */
namespace Common
{
    /// <summary>
    /// 容量累计与次数计数的开关
    /// </summary>
    public class CapCountEnableType
    {
        public bool IsCapCount;
        public bool IsCount;

        public override string ToString()
        {
            return string.Format("{0},{1}", IsCapCount ? 1 : 0, IsCount ? 1 : 0);
        }
    }
}
