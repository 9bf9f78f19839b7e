namespace Common
{
    /// <summary>
    /// 系统配置参数
    /// </summary>
    public class SysConfigParam
    {
        /// <summary>
        /// 界面语言; Language.ini里存的是它的整数值, 0为Auto
        /// </summary>
        public enum Language_Tpye
        {
            Auto,
            SC,
            EN,
            TC,
            KO,
            JA,
        }
    }
}
