/*
 * Describes one GUI module of a Plus device: its number, a GUID and a software version, the last
 * two as raw bytes. TProtoDeviceInfo holds a list of these. Fields are set through the Builder,
 * which writes into its held message.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// GUI模块信息
    /// </summary>
    public sealed partial class TProtoGUIModuleInfo : GeneratedMessage<TProtoGUIModuleInfo, TProtoGUIModuleInfo.Builder>
    {
        private uint gUINo_;
        /// <summary>
        /// Both byte fields default to ByteString.Empty, so an unset GUID or version reads as zero
        /// bytes rather than null.
        /// </summary>
        private ByteString guidNo_ = ByteString.Empty;
        private ByteString softVersion_ = ByteString.Empty;

        public uint GUINo
        {
            get { return gUINo_; }
        }

        public ByteString GuidNo
        {
            get { return guidNo_; }
        }

        public ByteString SoftVersion
        {
            get { return softVersion_; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoGUIModuleInfo, Builder>
        {
            public uint GUINo
            {
                get { return result.gUINo_; }
                set { result.gUINo_ = value; }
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
