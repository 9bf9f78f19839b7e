namespace WpfStep.ViewModel
{
    /// <summary>
    /// 文件名设置界面(9系工步); 9系工步编辑器只持有它
    /// </summary>
    public class UcDFSet9sViewModel
    {
    }
}
