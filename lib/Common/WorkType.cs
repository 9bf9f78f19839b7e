namespace Common
{
    /// <summary>
    /// 工步的工作类型
    /// </summary>
    public class WorkType
    {
        public enum type
        {
            Invalid = 0
        }
    }
}
