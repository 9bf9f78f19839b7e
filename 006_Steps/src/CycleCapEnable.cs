/*
 * One dialog serves two settings, chosen by IsCycleCap, which must be set before the dialog is
 * shown. In cycle-capacity mode, chk1 and the two text boxes edit T, and chk2 is hidden. Otherwise
 * chk1 and chk2 edit IsCapCount and IsCount of T2, and the text boxes are hidden.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 循环容量检查(IsCycleCap 为真，编辑 T)或容量累计与次数计数(编辑 T2)的开关
    /// </summary>
    public class CycleCapEnable : ParamDialog
    {
        private readonly System.Windows.Forms.CheckBox chk1, chk2;
        private readonly System.Windows.Forms.TextBox txtT, txtT2;

        public bool IsCycleCap { get; set; } = true;
        public CycleCapEnableType T { get; set; } = new CycleCapEnableType();
        public CapCountEnableType T2 { get; set; } = new CapCountEnableType();

        public CycleCapEnable()
        {
            chk1 = AddCheck(SysStepLimit.Text(SysStepLimit.type.CycleCapTemp));
            chk2 = AddCheck(SysStepLimit.Text(SysStepLimit.type.CapCountEnable));
            txtT = AddText("T");
            txtT2 = AddText("T2");
        }

        protected override void OnShowParam()
        {
            if (IsCycleCap)
            {
                chk1.Checked = T.IsCycleCap;
                chk2.Visible = false;
                txtT.Text = T.T;
                txtT2.Text = T.T2;
            }
            else
            {
                chk1.Checked = T2.IsCapCount;
                chk2.Checked = T2.IsCount;
                txtT.Visible = false;
                txtT2.Visible = false;
            }
        }

        protected override bool OnGetParam()
        {
            // Only the object for the current mode is replaced; the other keeps whatever the
            // caller set. The T texts are stored trimmed and are not checked.
            if (IsCycleCap)
            {
                T = new CycleCapEnableType { IsCycleCap = chk1.Checked, T = txtT.Text.Trim(), T2 = txtT2.Text.Trim() };
            }
            else
            {
                T2 = new CapCountEnableType { IsCapCount = chk1.Checked, IsCount = chk2.Checked };
            }
            return true;
        }
    }
}
