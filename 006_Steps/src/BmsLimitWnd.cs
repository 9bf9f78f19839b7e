/*
 * Edits BMS protection limits on the BmsSignalWnd grid, one row per signal with its lower and
 * upper bound. OnGetParam rebuilds BmsLimit from every row and keeps the bounds as unchecked text.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// BMS 保护限界：每行一个信号与它的下限、上限
    /// </summary>
    public class BmsLimitWnd : BmsSignalWnd
    {
        public BmsLimitParam BmsLimit { get; set; }

        public BmsLimitWnd()
            : base(SysStepLimit.Text(SysStepLimit.type.BmsLimit), Common.Resource.Resource.lower, Common.Resource.Resource.upper)
        {
        }

        protected override void OnShowParam()
        {
            BmsLimitParam p = BmsLimit ?? new BmsLimitParam();
            // The saved names are registered as choices before any row is added. This keeps each
            // saved value valid in the signal combo column even if the signal has left the DBC or
            // SMBUS lists.
            FillSignals(p.ListLimit.ConvertAll(l => l.SignalName));
            foreach (BmsSignalLimit item in p.ListLimit)
            {
                _grid.Rows.Add(item.SignalName, item.Low, item.High);
            }
        }

        protected override bool OnGetParam()
        {
            BmsLimitParam p = new BmsLimitParam();
            foreach (string[] c in GridRows())
            {
                p.ListLimit.Add(new BmsSignalLimit { SignalName = c[0], Low = c[1], High = c[2] });
            }
            BmsLimit = p;
            return true;
        }
    }
}
