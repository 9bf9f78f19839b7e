namespace WpfControl.Global
{
    /// <summary>
    /// 消息框类型（决定图标）
    /// </summary>
    public enum MessageBoxType
    {
        /// <summary> 提示 </summary>
        Info,
        /// <summary> 错误 </summary>
        Error,
        /// <summary> 警告 </summary>
        Warning,
        /// <summary> 警告（需要用户确认的操作） </summary>
        Warning1,
        /// <summary> 询问 </summary>
        Question,
        /// <summary> 是/否确认 </summary>
        ConfirmationWithYesNo,
        /// <summary> 成功 </summary>
        Correct,
    }
}
