/*
 * Edits the absolute cutoff time with a picker that shows the date and the time to the second.
 * OnGetParam always succeeds and replaces CutoffAbsTime with a new object that holds the picker
 * value.
 */
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 截止的绝对时间：日期与时刻
    /// </summary>
    public class CutoffAbsTimeWnd : ParamDialog
    {
        private readonly DateTimePicker dtpTime = new DateTimePicker();

        public CutoffAbsTimeParam CutoffAbsTime { get; set; }

        public CutoffAbsTimeWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.CutoffAbsTime);
            dtpTime.Format = DateTimePickerFormat.Custom;
            dtpTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            AddRow(SysStepLimit.Text(SysStepLimit.type.CutoffAbsTime), dtpTime);
        }

        protected override void OnShowParam()
        {
            // When no time is saved, the picker keeps its own initial value.
            if (CutoffAbsTime != null)
            {
                dtpTime.Value = CutoffAbsTime.Time;
            }
        }

        protected override bool OnGetParam()
        {
            CutoffAbsTime = new CutoffAbsTimeParam { Time = dtpTime.Value };
            return true;
        }
    }
}
