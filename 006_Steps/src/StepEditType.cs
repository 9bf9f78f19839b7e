/*
 * Nested in StepEdit, this defines the enum of window purposes and a sub-step editor. OnSubStep
 * opens a second StepEdit in SubStep mode with this window's config, device type and device ID,
 * and titles it with the sub-step type text and the current step ID. Only an OK result replaces
 * the caller's subStep. Any other result leaves it unchanged.
 */
using System.Windows.Forms;
using Common;

namespace Steps
{
    public partial class StepEdit
    {
        /// <summary>
        /// 工步编辑窗口的用途：新建、复制、修改、编辑、子工步、工步重置、录入流程、生成测试
        /// </summary>
        public enum type
        {
            Normal,
            stepCopy,
            modify,
            edit,
            SubStep,
            stepReset,
            wndStep,
            BuildTest,
        }

        /// <summary>
        /// 在子工步窗口中编辑子工步的工步表；确定时 subStep 换成编辑后的工步
        /// </summary>
        public DialogResult OnSubStep(ref Step subStep, int nCurrStepID)
        {
            using (StepEdit wnd = new StepEdit(_sysConfig, _devType, _devID, type.SubStep))
            {
                wnd.Text = string.Format("{0} {1}", StepType.Text(StepType.type.SubStep), nCurrStepID);
                // A null sub-step is edited as a new empty Step. On cancel the caller's reference
                // still stays null.
                wnd.SetStep(subStep ?? new Step());
                // The dialog is modal, so this returns only after the user closes the sub-step
                // window.
                DialogResult result = wnd.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    subStep = wnd.GetStep();
                }
                return result;
            }
        }
    }
}
