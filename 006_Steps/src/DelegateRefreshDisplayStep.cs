using Common;

namespace Steps
{
    /// <summary>
    /// 在界面线程中用新的工步刷新显示
    /// </summary>
    public delegate void DelegateRefreshDisplayStep(Step step);
}
