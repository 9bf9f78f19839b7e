
namespace WpfStep.EventHandlers
{
    /// <summary>
    /// 表示将用于处理删除其他步骤事件的方法。
    /// </summary>
    /// <param name="sender">事件的源。</param>
    /// <param name="e">包含事件数据的 <see cref="DeleteFromOtherStepEventArgs"/>。</param>
    public delegate void DeleteFromOtherStepEventHandler(object sender, DeleteFromOtherStepEventArgs e);
}
