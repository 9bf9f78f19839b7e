namespace Common
{
    /// <summary>
    /// 水冷机参数
    /// </summary>
    public class WaterParam
    {
    }
}
