namespace Common
{
    /// <summary>
    /// 通道与温箱的映射
    /// </summary>
    public class TempBoxMap
    {
        /// <summary>
        /// 映射操作: 删除为0, 增加为1(与设备协议的Operation一致)
        /// </summary>
        public enum Action
        {
            Del = 0,
            Add = 1,
        }
    }
}
