namespace Common
{
    /// <summary>
    /// 工步参数值的基类
    /// </summary>
    public class ParamValueBase
    {
    }
}
