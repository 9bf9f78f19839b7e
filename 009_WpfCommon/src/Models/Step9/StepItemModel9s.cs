namespace WpfCommon.Models.Step9
{
    /// <summary>
    /// 9系列工步编辑器中的一个工步
    /// </summary>
    public class StepItemModel9s
    {
    }
}
