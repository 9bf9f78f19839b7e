namespace Common
{
    /// <summary>
    /// 系统配置参数
    /// </summary>
    public class SysConfigParam
    {
        public enum Language_Tpye
        {
            Language_Tpye_Ch_Simple,
            Language_Tpye_Ch_Trad,
            Language_Tpye_En,
        }
    }
}
