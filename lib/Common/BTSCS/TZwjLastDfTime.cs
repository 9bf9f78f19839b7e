/*
 * Gives one device's last data time inside ProtocLastRecDfResp, keyed by device type and device
 * ID. The Builder sets the fields on its held message, and the message exposes them read-only.
 */
using Google.ProtocolBuffers;

namespace BTSCS
{
    /// <summary>
    /// 中位机最后一条数据的时间
    /// </summary>
    public sealed partial class TZwjLastDfTime : GeneratedMessage<TZwjLastDfTime, TZwjLastDfTime.Builder>
    {
        private uint devType_;
        private uint devID_;
        /// <summary>
        /// Held as a long; nothing here fixes its unit or epoch, so writer and reader must agree on
        /// the encoding.
        /// </summary>
        private long time_;

        public uint DevType
        {
            get { return devType_; }
        }

        public uint DevID
        {
            get { return devID_; }
        }

        public long Time
        {
            get { return time_; }
        }

        public sealed class Builder : GeneratedBuilder<TZwjLastDfTime, Builder>
        {
            public uint DevType
            {
                get { return result.devType_; }
                set { result.devType_ = value; }
            }

            public uint DevID
            {
                get { return result.devID_; }
                set { result.devID_ = value; }
            }

            public long Time
            {
                get { return result.time_; }
                set { result.time_ = value; }
            }
        }
    }
}
