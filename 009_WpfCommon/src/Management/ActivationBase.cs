using System;

namespace WpfCommon.Management
{
    /// <summary>
    /// 激活项
    /// </summary>
    [Serializable]
    public class ActivationBase
    {
        /// <summary>
        /// 是否激活
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Context { get; set; } = string.Empty;
    }
}
