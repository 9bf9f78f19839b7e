using Common.Resource;

namespace Common
{
    /// <summary>
    /// 二级保护组合的一个条件: 判定值(基本单位的文字)持续 Time 毫秒即成立, Time 为 0 时不按时间
    /// </summary>
    public class SecondGroupBase
    {
        public string Value = "";
        public uint Time;

        /// <summary>
        /// 表格中的提示文字
        /// </summary>
        public string ToolTip()
        {
            return Resource.Resource.value + ":" + Value + " " + Resource.Resource.time + ":" + Time + "ms";
        }

        public override string ToString()
        {
            return ToolTip();
        }
    }
}
