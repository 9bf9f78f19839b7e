/*
 * One row of the custom variable table, holding a name and a byte-sized computation type. Change
 * notification is added by the PropertyChanged weaver attribute.
 */
using PropertyChanged;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 自定义变量编辑表的一行: 名称与计算类型
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class CustomVarItemModel
    {
        public string Name { get; set; } = string.Empty;
        public byte CusType { get; set; }
    }
}
