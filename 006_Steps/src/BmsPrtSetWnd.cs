/*
 * Edits the protection values written to the BMS, as signal and value rows on the BmsSignalWnd
 * grid. OnShowParam loads BmsPrtSet after first registering its signal names as choices.
 * OnGetParam replaces BmsPrtSet with one BmsSignalLimit per row and keeps the value as text.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// BMS 保护值设定：每行一个发给 BMS 的信号与值
    /// </summary>
    public class BmsPrtSetWnd : BmsSignalWnd
    {
        public BmsPrtSetValue BmsPrtSet { get; set; }

        public BmsPrtSetWnd()
            : base(SysStepLimit.Text(SysStepLimit.type.BmsPrtSet), Common.Resource.Resource.value)
        {
        }

        protected override void OnShowParam()
        {
            BmsPrtSetValue p = BmsPrtSet ?? new BmsPrtSetValue();
            FillSignals(p.ListValue.ConvertAll(l => l.SignalName));
            foreach (BmsSignalLimit item in p.ListValue)
            {
                _grid.Rows.Add(item.SignalName, item.Value);
            }
        }

        protected override bool OnGetParam()
        {
            BmsPrtSetValue p = new BmsPrtSetValue();
            foreach (string[] c in GridRows())
            {
                p.ListValue.Add(new BmsSignalLimit { SignalName = c[0], Value = c[1] });
            }
            BmsPrtSet = p;
            return true;
        }
    }
}
