/*
 * Describes one Xwj unit of an 83-series device: its number, a channel-type code, a GUID and a
 * software version. TProtoDeviceInfo83 lists these. Compared with TProtoXwjInfo, it has a channel
 * type but no data-type list and no factory fields. The Builder writes each field into its held
 * message.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 83系列下位机信息
    /// </summary>
    public sealed partial class TProtoXwjInfo83 : GeneratedMessage<TProtoXwjInfo83, TProtoXwjInfo83.Builder>
    {
        private uint xwjNo_;
        /// <summary>
        /// Reads 0 when unset; the code gives it no named values.
        /// </summary>
        private uint chlType_;
        /// <summary>
        /// The byte fields start empty rather than null.
        /// </summary>
        private ByteString guidNo_ = ByteString.Empty;
        private ByteString softVersion_ = ByteString.Empty;

        public uint XwjNo
        {
            get { return xwjNo_; }
        }

        public uint ChlType
        {
            get { return chlType_; }
        }

        public ByteString GuidNo
        {
            get { return guidNo_; }
        }

        public ByteString SoftVersion
        {
            get { return softVersion_; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoXwjInfo83, Builder>
        {
            public uint XwjNo
            {
                get { return result.xwjNo_; }
                set { result.xwjNo_ = value; }
            }

            public uint ChlType
            {
                get { return result.chlType_; }
                set { result.chlType_ = value; }
            }

            public ByteString GuidNo
            {
                get { return result.guidNo_; }
                set { result.guidNo_ = value; }
            }

            public ByteString SoftVersion
            {
                get { return result.softVersion_; }
                set { result.softVersion_ = value; }
            }
        }
    }
}
