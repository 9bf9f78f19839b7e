/*
 * Dialog for the interval voltage-difference limit. SetValue loads a VoltIntervalDiffParam before
 * showing, and OnShowParam writes its three values into the text boxes. OnGetParam parses them
 * into a new object, which GetValue returns.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 间隔压差：比较间隔(s)、压差(V)与记录间隔(s)
    /// </summary>
    public class VoltIntervalDiffWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtInterval, txtDiff, txtRecord;
        private VoltIntervalDiffParam _param = new VoltIntervalDiffParam();

        public VoltIntervalDiffWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.VoltIntervalDiff);
            txtInterval = AddText(Unit.type.Time.ToString());
            txtDiff = AddText(Unit.type.Volt.ToString());
            txtRecord = AddText(SysStepLimit.Text(SysStepLimit.type.RecordTime));
        }

        public void SetValue(VoltIntervalDiffParam param)
        {
            // A null argument resets to a default object, so OnShowParam never reads a null.
            _param = param ?? new VoltIntervalDiffParam();
        }

        public VoltIntervalDiffParam GetValue()
        {
            return _param;
        }

        protected override void OnShowParam()
        {
            txtInterval.Text = _param.IntervalTime.ToString();
            txtDiff.Text = _param.DiffVolt.ToString();
            txtRecord.Text = _param.RecordTime.ToString();
        }

        protected override bool OnGetParam()
        {
            double interval, diff, record;
            // All three boxes must parse as doubles in the current culture; one empty or bad box
            // rejects the whole input.
            if (!double.TryParse(txtInterval.Text, out interval) || !double.TryParse(txtDiff.Text, out diff) || !double.TryParse(txtRecord.Text, out record))
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                return false;
            }
            // A new object replaces _param, so the instance passed to SetValue is never changed.
            // On failure _param keeps its earlier value.
            _param = new VoltIntervalDiffParam { IntervalTime = interval, DiffVolt = diff, RecordTime = record };
            return true;
        }
    }
}
