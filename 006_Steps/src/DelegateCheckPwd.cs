using Common;

namespace Steps
{
    /// <summary>
    /// 验证密码(由主程序提供)；bAdmin 为真时要管理员密码，通过返回 true
    /// </summary>
    public delegate bool DelegateCheckPwd(bool bAdmin, Network.Client client, SysConfigParam sysConfig);
}
