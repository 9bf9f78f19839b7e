/*
 * Dialog for a condition on the value of an adapter write function. OnShowParam fills the function
 * combo from Adapter's write functions and loads any existing Param. OnGetParam checks that the
 * value is numeric, then builds a fresh condition through NewParam, which subclasses can override
 * to return a derived condition type.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 以转接板功能的值为变量的条件：选功能名，填比较值
    /// </summary>
    public class AdapterCndWnd : ParamDialog
    {
        private readonly System.Windows.Forms.ComboBox cbFun;
        private readonly System.Windows.Forms.TextBox txtValue;

        public AdapterConfigInfo Adapter { get; set; } = new AdapterConfigInfo();
        public AdapterCondition Param { get; set; }

        public AdapterCndWnd()
        {
            Text = ConditionStep.Text(ConditionStep.type.Adapter);
            cbFun = AddCombo(Common.Resource.Resource.SignalName, new string[0]);
            txtValue = AddText(Common.Resource.Resource.value);
        }

        protected override void OnShowParam()
        {
            // Adapter must be set before the dialog is shown, because the function names are read
            // from it here.
            foreach (WriteFunItems fun in Adapter.WriteFuns.ListWriteFunItem)
            {
                cbFun.Items.Add(fun.FunName);
            }
            if (Param != null)
            {
                cbFun.Text = Param.FunName;
                txtValue.Text = Param.CompareValue;
            }
        }

        protected override bool OnGetParam()
        {
            if (!CheckNumber(txtValue))
            {
                return false;
            }
            // Param is replaced by a new object rather than edited in place, so a condition object
            // the caller still holds is not changed.
            Param = NewParam();
            Param.FunName = cbFun.Text.Trim();
            Param.CompareValue = txtValue.Text.Trim();
            return true;
        }

        protected virtual AdapterCondition NewParam()
        {
            return new AdapterCondition();
        }
    }
}
