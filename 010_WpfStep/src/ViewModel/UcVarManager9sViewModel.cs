namespace WpfStep.ViewModel
{
    /// <summary>
    /// 变量管理界面(9系工步的自定义变量); 9系工步编辑器只持有它
    /// </summary>
    public class UcVarManager9sViewModel
    {
    }
}
