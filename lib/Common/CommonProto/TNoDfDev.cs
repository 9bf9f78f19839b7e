/*
 * Protocol-buffer message for a whole device without a data file: device type, device number and
 * last record time. It has read-only getters and a Builder whose setters write into the message
 * under construction. It is the device-level counterpart of TNoDfChl, without unit and channel.
 */
using Google.ProtocolBuffers;

namespace CommonProto
{
    /// <summary>
    /// 没有数据文件的设备: 最后一条数据的时间(1970年起的秒, 0为没有)
    /// </summary>
    public sealed partial class TNoDfDev : GeneratedMessage<TNoDfDev, TNoDfDev.Builder>
    {
        private uint devType_;
        private uint devID_;
        private long lastDfTime_;

        public uint DevType
        {
            get { return devType_; }
        }

        public uint DevID
        {
            get { return devID_; }
        }

        public long LastDfTime
        {
            get { return lastDfTime_; }
        }

        public sealed class Builder : GeneratedBuilder<TNoDfDev, Builder>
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

            public long LastDfTime
            {
                get { return result.lastDfTime_; }
                set { result.lastDfTime_ = value; }
            }
        }
    }
}
