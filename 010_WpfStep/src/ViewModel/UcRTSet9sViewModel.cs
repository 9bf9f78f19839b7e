namespace WpfStep.ViewModel
{
    /// <summary>
    /// 记录仪设置界面(9系工步); 9系工步编辑器只持有它
    /// </summary>
    public class UcRTSet9sViewModel
    {
    }
}
