/*
 * Carries the reply to a device-info query in two slots: one for a Plus device (TProtoDeviceInfo)
 * and one for an 83-series device (TProtoDeviceInfo83). Nothing here links the two slots, and the
 * Builder sets each one independently.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 获取设备信息的回应
    /// </summary>
    public sealed partial class TRespGetDeviceInfo : GeneratedMessage<TRespGetDeviceInfo, TRespGetDeviceInfo.Builder>
    {
        /// <summary>
        /// Unlike the byte fields elsewhere, these have no default object and no has-flag like
        /// TOneReserve's, so a slot left unset reads as null.
        /// </summary>
        private TProtoDeviceInfo deviceInfo_;
        private TProtoDeviceInfo83 deviceInfo83_;

        public TProtoDeviceInfo DeviceInfo
        {
            get { return deviceInfo_; }
        }

        public TProtoDeviceInfo83 DeviceInfo83
        {
            get { return deviceInfo83_; }
        }

        public sealed class Builder : GeneratedBuilder<TRespGetDeviceInfo, Builder>
        {
            public TProtoDeviceInfo DeviceInfo
            {
                get { return result.deviceInfo_; }
                set { result.deviceInfo_ = value; }
            }

            public TProtoDeviceInfo83 DeviceInfo83
            {
                get { return result.deviceInfo83_; }
                set { result.deviceInfo83_ = value; }
            }
        }
    }
}
