/*
 * Defines a numbered enum nested in a class, with zero kept as the undefined default value.
 */
namespace WpfCommon.Management
{
    /// <summary>
    /// 激活文件模块
    /// </summary>
    public class ActivationEnum
    {
        public enum FunTypes
        {
            /// <summary>
            /// 未定义
            /// </summary>
            Undefine = 0,
            /// <summary>
            /// 激活右键菜单
            /// </summary>
            RightMenu = 1            
        }
    }
}
