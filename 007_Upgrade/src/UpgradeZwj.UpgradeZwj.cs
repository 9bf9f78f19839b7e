using BTSPLUS;
using BTSCS;
using Common;

namespace Upgrade
{
    /// <summary>
    /// 升级结果事件委托
    /// </summary>
    /// <param name="sender">调用事件的对象</param>
    /// <param name="e">升级结果事件对象</param>
    public delegate void UpgradeResultHandle(object sender, EventUpgradeResult e);
}
