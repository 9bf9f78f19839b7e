/*
 * Holds the BMS signals and values to send when a condition is met, with EditSrc marking which
 * editor owns the list; ToString prints the entries as name=value pairs.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 条件满足时触发发送的 BMS 信号与值；EditSrc 记下在哪里编辑(其他参数、DBC/SMBUS 条件、跳转)
    /// </summary>
    public class BmsTriggerSendSignal
    {
        public enum SrcType
        {
            StepOther,
            DBC,
            DbcIf,
            SMBUS,
            SmbusIf,
            GoTo,
        }

        /// <summary>
        /// New instances default to StepOther.
        /// </summary>
        public SrcType EditSrc = SrcType.StepOther;
        public List<BmsSignalLimit> ListSignal = new List<BmsSignalLimit>();

        public BmsTriggerSendSignal Clone()
        {
            return this.DeepCopy();
        }

        public override string ToString()
        {
            List<string> list = new List<string>();
            foreach (BmsSignalLimit item in ListSignal)
            {
                // Same format as BmsPrtSetValue, e.g. "Mode=1,Relay=0".
                list.Add(string.Format("{0}={1}", item.SignalName, item.Value));
            }
            return string.Join(",", list);
        }
    }
}
