namespace Steps
{
    /// <summary>
    /// 工步表中复合工步(循环、脉冲、斜率、模拟、控制)所用的列：限制值列与结束值列
    /// </summary>
    public class SubColumn
    {
        public enum TextColumn
        {
            ID,
            NAME,
            LIMIT,
            END,
        }
    }
}
