// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 颜色选择按钮项
    /// </summary>
    public class ColorPickerDropDown : ButtonItem
    {
    }
}
