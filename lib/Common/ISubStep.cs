using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 编辑子工步的窗口: 子工步编辑完后返回 OK
    /// </summary>
    public interface ISubStep
    {
        DialogResult OnSubStep(ref Step subStep, int nCurrStepID);
    }
}
