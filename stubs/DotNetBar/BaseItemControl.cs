// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 标签和选框共有的样式成员 (LabelX 派生自 Label, CheckBoxX 派生自 CheckBox, 故为接口)
    /// </summary>
    public interface BaseItemControl
    {
        ElementStyle BackgroundStyle { get; }
        bool AntiAlias { get; set; }
        eDotNetBarStyle Style { get; set; }
    }
}
