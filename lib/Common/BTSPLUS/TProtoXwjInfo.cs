using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 下位机信息
    /// </summary>
    public sealed partial class TProtoXwjInfo : GeneratedMessage<TProtoXwjInfo, TProtoXwjInfo.Builder>
    {
        private uint xwjNo_;
        private ByteString guidNo_ = ByteString.Empty;
        private ByteString softVersion_ = ByteString.Empty;
        private List<TAuxData> dataTypeList_ = new List<TAuxData>();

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

        public IList<TAuxData> DataTypeList
        {
            get { return dataTypeList_.AsReadOnly(); }
        }

        public int DataTypeCount
        {
            get { return dataTypeList_.Count; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoXwjInfo, Builder>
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

            public IList<TAuxData> DataTypeList
            {
                get { return result.dataTypeList_; }
            }

            public int DataTypeCount
            {
                get { return result.dataTypeList_.Count; }
            }
        }
    }
}
