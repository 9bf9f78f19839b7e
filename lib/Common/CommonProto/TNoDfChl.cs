/*
 * Protocol-buffer message naming one channel (device type, device, unit and channel) that has no
 * data file, together with the time of its last record. The message itself exposes only getters;
 * values are set through the nested Builder, whose setters write straight into the message it is
 * building.
 */
using Google.ProtocolBuffers;

namespace CommonProto
{
    /// <summary>
    /// 没有数据文件的通道: 最后一条数据的时间(1970年起的秒, 0为没有)
    /// </summary>
    public sealed partial class TNoDfChl : GeneratedMessage<TNoDfChl, TNoDfChl.Builder>
    {
        /// <summary>
        /// These address fields are plain uint and int here, while ChlBase uses DevType.type,
        /// ushort and byte, so copying them into ChlBase needs explicit narrowing casts.
        /// </summary>
        private uint devType_;
        private uint devID_;
        private uint unitID_;
        private int chlID_;
        private long lastDfTime_;

        public uint DevType
        {
            get { return devType_; }
        }

        public uint DevID
        {
            get { return devID_; }
        }

        public uint UnitID
        {
            get { return unitID_; }
        }

        public int ChlID
        {
            get { return chlID_; }
        }

        public long LastDfTime
        {
            get { return lastDfTime_; }
        }

        /// <summary>
        /// The getters here read the same fields the setters write, so a value can be checked on
        /// the builder before the message is finished.
        /// </summary>
        public sealed class Builder : GeneratedBuilder<TNoDfChl, Builder>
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

            public uint UnitID
            {
                get { return result.unitID_; }
                set { result.unitID_ = value; }
            }

            public int ChlID
            {
                get { return result.chlID_; }
                set { result.chlID_ = value; }
            }

            public long LastDfTime
            {
                get { return result.lastDfTime_; }
                set { result.lastDfTime_ = value; }
            }
        }
    }
}
