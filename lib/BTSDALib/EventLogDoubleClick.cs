/*
 * Event arguments for a double-click on a log entry, carrying that record's sequence number, fixed
 * at construction.
 */
using System;

namespace BTSDALib
{
    /// <summary>
    /// 双击日志: 日志所在记录的序号
    /// </summary>
    public class EventLogDoubleClick : EventArgs
    {
        public uint SeqID { get; private set; }

        public EventLogDoubleClick(uint seqID)
        {
            SeqID = seqID;
        }
    }
}
