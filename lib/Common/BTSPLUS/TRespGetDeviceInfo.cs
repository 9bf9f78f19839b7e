namespace BTSPLUS
{
    /// <summary>
    /// 获取设备信息的回应
    /// </summary>
    public sealed partial class TRespGetDeviceInfo
    {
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

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TRespGetDeviceInfo Copy()
        {
            TRespGetDeviceInfo copy = (TRespGetDeviceInfo)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private TRespGetDeviceInfo result;

            public Builder()
            {
                result = new TRespGetDeviceInfo();
            }

            internal Builder(TRespGetDeviceInfo message)
            {
                result = message.Copy();
            }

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

            public TRespGetDeviceInfo Build()
            {
                TRespGetDeviceInfo built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
