/*
 * Holds whether the cycle capacity check is on, together with its two temperature values as text.
 */
namespace Common
{
    /// <summary>
    /// 循环容量检查的开关与温度条件
    /// </summary>
    public class CycleCapEnableType
    {
        public bool IsCycleCap;
        public string T = string.Empty;
        public string T2 = string.Empty;

        public override string ToString()
        {
            // When the check is on, T "25" and T2 "45" give "25,45"; when it is off the text is
            // empty.
            return IsCycleCap ? string.Format("{0},{1}", T, T2) : string.Empty;
        }
    }
}
