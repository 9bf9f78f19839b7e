namespace Steps
{
    /// <summary>
    /// 验证密码；bAdmin 为真时要管理员密码，通过返回 true
    /// </summary>
    public delegate bool DelegateCheckPwd(bool bAdmin);
}
