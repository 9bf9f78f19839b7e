// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor
    {
        None,
        Red,
        Blue,
        Green,
        Orange,
        Custom,
    }
}
