/*
 * Lets the user choose which BMS signals supply the charge and discharge current limits.
 * OnShowParam fills both combo boxes with the same list of names, shows the current SignalLimit,
 * and enables only the boxes that apply to StepType. OnGetParam replaces SignalLimit with the
 * trimmed texts and always succeeds. ListDbc, Smbus, CusVarGroup and StepType must be set before
 * the dialog is shown.
 */
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 充放电电流取自 BMS 信号：充电与放电的限流信号
    /// </summary>
    public class BmsChgDchgLimitWnd : ParamDialog
    {
        private readonly System.Windows.Forms.ComboBox cbChg, cbDchg;

        public StepType.type StepType { get; set; }
        public List<DBC> ListDbc { get; set; } = new List<DBC>();
        public SMBUS Smbus { get; set; } = new SMBUS();
        public Grouping CusVarGroup { get; set; } = new Grouping();
        public BmsChgDchgLimitParam SignalLimit { get; set; }

        public BmsChgDchgLimitWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.BmsChgDchgLimit);
            cbChg = AddCombo(Common.StepType.Text(Common.StepType.type.CCChg), new string[0]);
            cbDchg = AddCombo(Common.StepType.Text(Common.StepType.type.CCDChg), new string[0]);
        }

        protected override void OnShowParam()
        {
            // The names are the DBC interface strings, resolved with the custom variable group,
            // followed by the SMBUS strings, which get no group.
            List<string> names = Grouping.GetDbcIfStr(ListDbc, CusVarGroup);
            names.AddRange(Grouping.GetSmbusIfStr(Smbus, null));
            foreach (string name in names)
            {
                cbChg.Items.Add(name);
                cbDchg.Items.Add(name);
            }
            BmsChgDchgLimitParam p = SignalLimit ?? new BmsChgDchgLimitParam();
            cbChg.Text = p.ChgCurrSignal;
            cbDchg.Text = p.DchgCurrSignal;
            // A discharge step locks the charge box and a charge step locks the discharge box. A
            // step that is neither leaves both boxes editable.
            cbChg.Enabled = !Common.StepType.IsDisCharge(StepType);
            cbDchg.Enabled = !Common.StepType.IsCharge(StepType);
        }

        protected override bool OnGetParam()
        {
            SignalLimit = new BmsChgDchgLimitParam { ChgCurrSignal = cbChg.Text.Trim(), DchgCurrSignal = cbDchg.Text.Trim() };
            return true;
        }
    }
}
