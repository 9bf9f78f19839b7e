using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 编辑子工步的对象: 工步表中的子工步交给它编辑, subStep 为编辑结果
    /// </summary>
    public interface ISubStep
    {
        DialogResult OnSubStep(ref Step subStep, int nCurrStepID);
    }
}
