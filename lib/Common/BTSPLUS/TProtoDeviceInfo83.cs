/*
 * Describes an 83-series device: a software version and a list of TProtoXwjInfo83 entries. It is
 * the second form TRespGetDeviceInfo can carry, next to TProtoDeviceInfo. Like that class, it
 * fills its list through the Builder's live list and shows it read-only.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 83系列设备信息
    /// </summary>
    public sealed partial class TProtoDeviceInfo83 : GeneratedMessage<TProtoDeviceInfo83, TProtoDeviceInfo83.Builder>
    {
        /// <summary>
        /// Empty by default; it becomes null only if a builder assigns null.
        /// </summary>
        private ByteString softVersion_ = ByteString.Empty;
        private List<TProtoXwjInfo83> xwjInfoList_ = new List<TProtoXwjInfo83>();

        public IList<TProtoXwjInfo83> XwjInfoList
        {
            get { return xwjInfoList_.AsReadOnly(); }
        }

        public int XwjInfoCount
        {
            get { return xwjInfoList_.Count; }
        }

        public ByteString SoftVersion
        {
            get { return softVersion_; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoDeviceInfo83, Builder>
        {
            public IList<TProtoXwjInfo83> XwjInfoList
            {
                get { return result.xwjInfoList_; }
            }

            public int XwjInfoCount
            {
                get { return result.xwjInfoList_.Count; }
            }

            public ByteString SoftVersion
            {
                get { return result.softVersion_; }
                set { result.softVersion_ = value; }
            }
        }
    }
}
