namespace Steps
{
    /// <summary>
    /// 工步表当前行改变
    /// </summary>
    public delegate void EventCurrentRowChangedHandle(object sender, CurrentRowChangedEventArgs e);
}
