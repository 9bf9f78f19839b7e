namespace Common
{
    /// <summary>
    /// 脉冲工步
    /// </summary>
    public class PulseStep
    {
        public enum type
        {
            Normal,
            CURR,
            POW,
        }

        public static string Text(type t)
        {
            return t.ToString();
        }
    }
}
