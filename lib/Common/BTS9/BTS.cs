namespace BTS9
{
    /// <summary>
    /// 9 系列设备的公共换算
    /// </summary>
    public class BTS
    {
        /// <summary>
        /// 测试表名用的中位机 nuid: 数据库中记的 mid_nuid 原样使用(表名为其 8 位小写十六进制)
        /// </summary>
        public static uint ChangeNuid(uint nuid)
        {
            return nuid;
        }
    }
}
