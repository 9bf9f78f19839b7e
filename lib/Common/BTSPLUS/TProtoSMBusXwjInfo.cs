/*
 * Describes one SMBus Xwj unit of a Plus device: its number, a GUID and a software version, the
 * last two as raw bytes. TProtoDeviceInfo keeps these in a list separate from its other Xwj
 * entries. The Builder writes each field into its held message.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// SMBus下位机信息
    /// </summary>
    public sealed partial class TProtoSMBusXwjInfo : GeneratedMessage<TProtoSMBusXwjInfo, TProtoSMBusXwjInfo.Builder>
    {
        private uint xwjNo_;
        /// <summary>
        /// Both byte fields default to ByteString.Empty, so an unset GUID or version reads as zero
        /// bytes rather than null.
        /// </summary>
        private ByteString guidNo_ = ByteString.Empty;
        private ByteString softVersion_ = ByteString.Empty;

        public uint XwjNo
        {
            get { return xwjNo_; }
        }

        public ByteString GuidNo
        {
            get { return guidNo_; }
        }

        public ByteString SoftVersion
        {
            get { return softVersion_; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoSMBusXwjInfo, Builder>
        {
            public uint XwjNo
            {
                get { return result.xwjNo_; }
                set { result.xwjNo_ = value; }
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
