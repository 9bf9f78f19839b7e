namespace Common
{
    /// <summary>
    /// SMBUS 寄存器表的列
    /// </summary>
    public class ViewSMBUS
    {
    }
}
