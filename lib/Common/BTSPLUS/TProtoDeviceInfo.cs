using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// Plus设备信息
    /// </summary>
    public sealed partial class TProtoDeviceInfo
    {
        private ByteString sN_ = ByteString.Empty;
        private List<TProtoXwjInfo> xwjInfoList_ = new List<TProtoXwjInfo>();
        private List<TProtoSMBusXwjInfo> sMBusXwjInfoList_ = new List<TProtoSMBusXwjInfo>();
        private List<TProtoGUIModuleInfo> gUIModuleInfoList_ = new List<TProtoGUIModuleInfo>();

        public ByteString SN
        {
            get { return sN_; }
        }

        public IList<TProtoXwjInfo> XwjInfoList
        {
            get { return xwjInfoList_.AsReadOnly(); }
        }

        public int XwjInfoCount
        {
            get { return xwjInfoList_.Count; }
        }

        public IList<TProtoSMBusXwjInfo> SMBusXwjInfoList
        {
            get { return sMBusXwjInfoList_.AsReadOnly(); }
        }

        public int SMBusXwjInfoCount
        {
            get { return sMBusXwjInfoList_.Count; }
        }

        public IList<TProtoGUIModuleInfo> GUIModuleInfoList
        {
            get { return gUIModuleInfoList_.AsReadOnly(); }
        }

        public int GUIModuleInfoCount
        {
            get { return gUIModuleInfoList_.Count; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TProtoDeviceInfo Copy()
        {
            TProtoDeviceInfo copy = (TProtoDeviceInfo)MemberwiseClone();
            copy.xwjInfoList_ = new List<TProtoXwjInfo>(xwjInfoList_);
            copy.sMBusXwjInfoList_ = new List<TProtoSMBusXwjInfo>(sMBusXwjInfoList_);
            copy.gUIModuleInfoList_ = new List<TProtoGUIModuleInfo>(gUIModuleInfoList_);
            return copy;
        }

        public sealed class Builder
        {
            private TProtoDeviceInfo result;

            public Builder()
            {
                result = new TProtoDeviceInfo();
            }

            internal Builder(TProtoDeviceInfo message)
            {
                result = message.Copy();
            }

            public ByteString SN
            {
                get { return result.sN_; }
                set { result.sN_ = value; }
            }

            public IList<TProtoXwjInfo> XwjInfoList
            {
                get { return result.xwjInfoList_; }
            }

            public int XwjInfoCount
            {
                get { return result.xwjInfoList_.Count; }
            }

            public IList<TProtoSMBusXwjInfo> SMBusXwjInfoList
            {
                get { return result.sMBusXwjInfoList_; }
            }

            public int SMBusXwjInfoCount
            {
                get { return result.sMBusXwjInfoList_.Count; }
            }

            public IList<TProtoGUIModuleInfo> GUIModuleInfoList
            {
                get { return result.gUIModuleInfoList_; }
            }

            public int GUIModuleInfoCount
            {
                get { return result.gUIModuleInfoList_.Count; }
            }

            public TProtoDeviceInfo Build()
            {
                TProtoDeviceInfo built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
