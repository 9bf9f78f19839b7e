namespace WpfStep.ViewModel
{
    /// <summary>
    /// 工步文件自动备份; 工步编辑器只持有它(IsSetAutoBackUp 表示允许出现备份文件)
    /// </summary>
    public class AutoBackUpViewModel
    {
    }
}
