namespace Steps
{
    /// <summary>
    /// 9系列全局参数的查看: 变量列表显示哪类变量
    /// </summary>
    public class ViewGlobalPrt
    {
        public enum Step9VarType
        {
            ALL,
            RTDF
        }
    }
}
