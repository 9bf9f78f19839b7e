/*
 * Edits a PLC status condition. The constructor adds the address and value fields. OnShowParam
 * copies an existing Param into them, and OnGetParam replaces Param with a new object built from
 * the trimmed texts.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// PLC 状态条件：地址与状态值
    /// </summary>
    public class PlcConditionWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtAddress, txtStatus;

        public PlcStatusCond Param { get; set; }

        public PlcConditionWnd()
        {
            Text = ConditionStep.Text(ConditionStep.type.PlcStatusCondition);
            txtAddress = AddText("Address");
            txtStatus = AddText(Common.Resource.Resource.value);
        }

        protected override void OnShowParam()
        {
            if (Param != null)
            {
                txtAddress.Text = Param.Address;
                txtStatus.Text = Param.Status;
            }
        }

        protected override bool OnGetParam()
        {
            // Any text is accepted, including empty. The shown Param object is replaced, not
            // edited, so a caller's reference to the old one keeps the old values.
            Param = new PlcStatusCond { Address = txtAddress.Text.Trim(), Status = txtStatus.Text.Trim() };
            return true;
        }
    }
}
