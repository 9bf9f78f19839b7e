/*
 * Edits a pulse step: pulse type, cycle count, upper and lower voltage, and a grid of pulse value
 * and width rows. Callers set the string properties and call SetPulseItems before showing.
 * OnShowParam copies these into the controls. OnGetParam writes them back only when every field
 * parses, so a failed check leaves the earlier values untouched.
 */
using System.Collections.Generic;
using System.Globalization;
using Common;

namespace Steps
{
    /// <summary>
    /// 脉冲工步：类型、次数、上下限电压与各脉冲(值与宽度 ms)
    /// </summary>
    public class PulseWnd : ParamDialog
    {
        private readonly System.Windows.Forms.ComboBox cbType;
        private readonly System.Windows.Forms.TextBox txtCount, txtVoltH, txtVoltL;

        public string VoltUnit { get; set; } = "V";
        public string CurrUnit { get; set; } = "A";
        public string PowUnit { get; set; } = "W";
        public string PulseType { get; set; } = PulseStep.Text(PulseStep.type.CURR);
        public string PulseCount { get; set; } = "1";
        public string VoltH { get; set; } = string.Empty;
        public string VoltL { get; set; } = string.Empty;
        /// <summary>
        /// Holds the pulse rows between showing and reading. A successful OnGetParam replaces the
        /// whole list rather than editing it.
        /// </summary>
        private List<PulseDisplayItem> _listPulse = new List<PulseDisplayItem>();

        public PulseWnd()
        {
            Text = StepType.Text(StepType.type.Pulse);
            cbType = AddCombo(Common.Resource.Resource.pulseType, new[] { PulseStep.Text(PulseStep.type.CURR), PulseStep.Text(PulseStep.type.POW) });
            txtCount = AddText(Common.Resource.Resource.cycleCount);
            txtVoltH = AddText(Common.Resource.Resource.VoltH);
            txtVoltL = AddText(Common.Resource.Resource.VoltL);
            AddGrid(Common.Resource.Resource.pulseValue, Common.Resource.Resource.pulseWidth);
        }

        public void SetPulseItems(List<PulseDisplayItem> list)
        {
            // A null list becomes empty, so OnShowParam can enumerate it without a check.
            _listPulse = list ?? new List<PulseDisplayItem>();
        }

        public List<PulseDisplayItem> GetPulseItems()
        {
            // Returns the field itself, so the caller and this dialog share the same list object.
            return _listPulse;
        }

        protected override void OnShowParam()
        {
            cbType.Text = PulseType;
            txtCount.Text = PulseCount;
            txtVoltH.Text = VoltH;
            txtVoltL.Text = VoltL;
            foreach (PulseDisplayItem item in _listPulse)
            {
                _grid.Rows.Add(item._value, item._time);
            }
        }

        protected override bool OnGetParam()
        {
            uint count;
            // The count must parse as uint, so "-1" or "1.5" is rejected. Both voltage boxes must
            // also pass CheckNumber before any grid row is read.
            if (!uint.TryParse(txtCount.Text, out count) || !CheckNumber(txtVoltH) || !CheckNumber(txtVoltL))
            {
                return false;
            }
            List<PulseDisplayItem> list = new List<PulseDisplayItem>();
            foreach (string[] c in GridRows())
            {
                double value, time;
                // Values and widths are parsed with the current culture, so where the decimal
                // separator is a comma "0,5" reads as 0.5. One bad row aborts the whole save.
                if (!double.TryParse(c[0], NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                    || !double.TryParse(c[1], NumberStyles.Float, CultureInfo.CurrentCulture, out time))
                {
                    return false;
                }
                list.Add(new PulseDisplayItem { _value = value, _time = time });
            }
            // Stored as the raw text, untrimmed, so PulseCount keeps whatever spacing
            // uint.TryParse tolerated.
            PulseType = cbType.Text;
            PulseCount = txtCount.Text;
            VoltH = txtVoltH.Text;
            VoltL = txtVoltL.Text;
            _listPulse = list;
            return true;
        }
    }
}
