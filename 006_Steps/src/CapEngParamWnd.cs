/*
 * Edits the starting capacity and energy values, and whether they are cleared at the start. Cap
 * and Eng are shown and stored exactly as typed, with no unit conversion. Isclear holds the check
 * state as "True" or "False".
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 容量、能量累计的开始值(显示单位的文字)与开始时是否清零
    /// </summary>
    public class CapEngParamWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtCap, txtEng;
        private readonly System.Windows.Forms.CheckBox chkClear;

        public SystemUnit SysUnit { get; set; } = new SystemUnit();
        /// <summary>
        /// 在其他参数窗口中编辑(不只是工步表)
        /// </summary>
        public bool OtherEdit { get; set; }
        public string Cap { get; set; } = string.Empty;
        public string Eng { get; set; } = string.Empty;
        /// <summary>
        /// 清零，"True"/"False"
        /// </summary>
        public string Isclear { get; set; } = bool.FalseString;

        public CapEngParamWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.CapEngData);
            txtCap = AddText(Unit.type.Cap.ToString());
            txtEng = AddText(Unit.type.Eng.ToString());
            chkClear = AddCheck("0");
        }

        protected override void OnShowParam()
        {
            txtCap.Text = Cap;
            txtEng.Text = Eng;
            bool clear;
            // The box is checked only by text that bool.TryParse reads as true, in any letter
            // case. Null, empty or any other text leaves it unchecked.
            chkClear.Checked = bool.TryParse(Isclear, out clear) && clear;
        }

        protected override bool OnGetParam()
        {
            // Both boxes must pass CheckNumber before anything is stored, so a failed save leaves
            // Cap, Eng and Isclear unchanged.
            if (!CheckNumber(txtCap) || !CheckNumber(txtEng))
            {
                return false;
            }
            Cap = txtCap.Text;
            Eng = txtEng.Text;
            Isclear = chkClear.Checked.ToString();
            return true;
        }
    }
}
