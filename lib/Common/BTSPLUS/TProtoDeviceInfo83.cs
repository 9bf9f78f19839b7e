using System.Collections.Generic;

namespace BTSPLUS
{
    /// <summary>
    /// 83系列设备信息
    /// </summary>
    public sealed partial class TProtoDeviceInfo83
    {
        private List<TProtoXwjInfo83> xwjInfoList_ = new List<TProtoXwjInfo83>();

        public IList<TProtoXwjInfo83> XwjInfoList
        {
            get { return xwjInfoList_.AsReadOnly(); }
        }

        public int XwjInfoCount
        {
            get { return xwjInfoList_.Count; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TProtoDeviceInfo83 Copy()
        {
            TProtoDeviceInfo83 copy = (TProtoDeviceInfo83)MemberwiseClone();
            copy.xwjInfoList_ = new List<TProtoXwjInfo83>(xwjInfoList_);
            return copy;
        }

        public sealed class Builder
        {
            private TProtoDeviceInfo83 result;

            public Builder()
            {
                result = new TProtoDeviceInfo83();
            }

            internal Builder(TProtoDeviceInfo83 message)
            {
                result = message.Copy();
            }

            public IList<TProtoXwjInfo83> XwjInfoList
            {
                get { return result.xwjInfoList_; }
            }

            public int XwjInfoCount
            {
                get { return result.xwjInfoList_.Count; }
            }

            public TProtoDeviceInfo83 Build()
            {
                TProtoDeviceInfo83 built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
