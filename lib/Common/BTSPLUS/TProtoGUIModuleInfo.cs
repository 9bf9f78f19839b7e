using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// GUI模块信息
    /// </summary>
    public sealed partial class TProtoGUIModuleInfo
    {
        private uint gUINo_;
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

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TProtoGUIModuleInfo Copy()
        {
            TProtoGUIModuleInfo copy = (TProtoGUIModuleInfo)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private TProtoGUIModuleInfo result;

            public Builder()
            {
                result = new TProtoGUIModuleInfo();
            }

            internal Builder(TProtoGUIModuleInfo message)
            {
                result = message.Copy();
            }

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

            public TProtoGUIModuleInfo Build()
            {
                TProtoGUIModuleInfo built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
