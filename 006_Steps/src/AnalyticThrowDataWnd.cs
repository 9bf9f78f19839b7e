/*
 * Dialog for a custom variable reference made of a one-letter type and a number, e.g. V12 is type
 * 'V' and number 12. OnShowParam fills two text boxes. OnGetParam accepts them only when the type
 * is exactly one character and the number parses as a ushort.
 */
namespace Steps
{
    /// <summary>
    /// 取用的自定义变量：类型字母与编号(如 V12)
    /// </summary>
    public class AnalyticThrowDataWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtType, txtNumber;

        public char VarType { get; set; } = 'V';
        public ushort VarNumber { get; set; }

        public AnalyticThrowDataWnd()
        {
            Text = Common.Resource.Resource.VarParam;
            txtType = AddText("Type");
            txtNumber = AddText("No.");
            txtType.MaxLength = 1;
        }

        protected override void OnShowParam()
        {
            txtType.Text = VarType.ToString();
            txtNumber.Text = VarNumber.ToString();
        }

        protected override bool OnGetParam()
        {
            ushort number;
            // A ushort holds 0 to 65535, so "70000", "-1" or an empty box fails and keeps the
            // dialog open.
            if (txtType.Text.Length != 1 || !ushort.TryParse(txtNumber.Text, out number))
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                return false;
            }
            VarType = txtType.Text[0];
            VarNumber = number;
            return true;
        }
    }
}
