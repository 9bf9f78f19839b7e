/*
 * Describes one auxiliary channel: its ID, the kind of data it carries as a TDataType, and two
 * type fields. TAuxChlMap lists these under a main channel, and TPacketSetAuxMap sends those maps.
 * The Builder writes into its held message, and the message only reads.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 辅助通道
    /// </summary>
    public sealed partial class TAuxChl : GeneratedMessage<TAuxChl, TAuxChl.Builder>
    {
        private uint auxChlID_;
        /// <summary>
        /// Defaults to 0, which is not a TDataType member because the members start at V_DATA = 1,
        /// so an unset value matches no named case.
        /// </summary>
        private TDataType dataType_;
        private uint typeID_;
        private uint typeIndex_;

        public uint AuxChlID
        {
            get { return auxChlID_; }
        }

        public TDataType DataType
        {
            get { return dataType_; }
        }

        public uint TypeID
        {
            get { return typeID_; }
        }

        public uint TypeIndex
        {
            get { return typeIndex_; }
        }

        public sealed class Builder : GeneratedBuilder<TAuxChl, Builder>
        {
            public uint AuxChlID
            {
                get { return result.auxChlID_; }
                set { result.auxChlID_ = value; }
            }

            public TDataType DataType
            {
                get { return result.dataType_; }
                set { result.dataType_ = value; }
            }

            public uint TypeID
            {
                get { return result.typeID_; }
                set { result.typeID_ = value; }
            }

            public uint TypeIndex
            {
                get { return result.typeIndex_; }
                set { result.typeIndex_ = value; }
            }
        }
    }
}
