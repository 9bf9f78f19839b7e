/*
 * Edits the BMS signals to send when a condition is met, one row per signal and value. The choices
 * are the BmsSignalWnd lists plus listGotoSignal, which the caller sets before showing the dialog.
 * OnGetParam builds a new BmsTriggerSendSignal with one BmsSignalLimit per row.
 */
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 条件满足时发送的 BMS 信号：每行一个可写的信号与值
    /// </summary>
    public class BmsTriggerSendSignalWnd : BmsSignalWnd
    {
        public BmsTriggerSendSignal.SrcType EditType { get; set; } = BmsTriggerSendSignal.SrcType.StepOther;
        /// <summary>
        /// 可选的信号(可写的 DBC 信号或 SMBUS 寄存器)
        /// </summary>
        public List<string> listGotoSignal { get; set; } = new List<string>();
        public BmsTriggerSendSignal BmsSendSignal { get; set; }

        public BmsTriggerSendSignalWnd()
            : base(ConditionStep.Text(ConditionStep.type.BmsTriggerSendSignal), Common.Resource.Resource.value)
        {
        }

        protected override void OnShowParam()
        {
            BmsTriggerSendSignal p = BmsSendSignal ?? new BmsTriggerSendSignal();
            FillSignals(listGotoSignal);
            foreach (BmsSignalLimit item in p.ListSignal)
            {
                _grid.Rows.Add(item.SignalName, item.Value);
            }
        }

        protected override bool OnGetParam()
        {
            // EditSrc copies EditType, which is StepOther unless the caller has set it.
            BmsTriggerSendSignal p = new BmsTriggerSendSignal { EditSrc = EditType };
            foreach (string[] c in GridRows())
            {
                p.ListSignal.Add(new BmsSignalLimit { SignalName = c[0], Value = c[1] });
            }
            BmsSendSignal = p;
            return true;
        }
    }
}
