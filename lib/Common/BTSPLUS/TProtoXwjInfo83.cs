using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 83系列下位机信息
    /// </summary>
    public sealed partial class TProtoXwjInfo83
    {
        private uint xwjNo_;
        private uint chlType_;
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

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TProtoXwjInfo83 Copy()
        {
            TProtoXwjInfo83 copy = (TProtoXwjInfo83)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private TProtoXwjInfo83 result;

            public Builder()
            {
                result = new TProtoXwjInfo83();
            }

            internal Builder(TProtoXwjInfo83 message)
            {
                result = message.Copy();
            }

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

            public TProtoXwjInfo83 Build()
            {
                TProtoXwjInfo83 built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
