namespace Steps
{
    /// <summary>
    /// 工步表右键菜单项单击
    /// </summary>
    public delegate void EventMenuItemClickHandle(object sender, MenuItemClickEventArgs e);
}
