/*
 * Picks a current range from the channel's ranges. OnShowParam lists a blank entry first, meaning
 * no range, then each range converted by Unit.GetCurrRange and formatted in the system current
 * unit. Range keeps the chosen display text, trimmed, rather than a number.
 */
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 选一个电流量程：可选的是通道的各量程(mA)，显示为系统的电流单位
    /// </summary>
    public class CurrRange : ParamDialog
    {
        private readonly System.Windows.Forms.ComboBox cbRange;

        public SystemUnit SysUnit { get; set; } = new SystemUnit();
        public List<float> ListStepRange { get; set; } = new List<float>();
        /// <summary>
        /// 选中的量程(显示的文字)，空为不设
        /// </summary>
        public string Range { get; set; } = string.Empty;

        public CurrRange()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.CurrentRange);
            cbRange = AddCombo(SysStepLimit.Text(SysStepLimit.type.CurrentRange), new string[0]);
        }

        protected override void OnShowParam()
        {
            cbRange.Items.Add(string.Empty);
            foreach (float range in ListStepRange)
            {
                // ListStepRange and SysUnit must be set before the dialog is shown, because the
                // list is built only here.
                cbRange.Items.Add(SysUnit.ToDisplayValueStr(Unit.GetCurrRange(range), Unit.type.Curr));
            }
            cbRange.Text = Range;
        }

        protected override bool OnGetParam()
        {
            Range = cbRange.Text.Trim();
            return true;
        }
    }
}
