/*
 * Packs an auxiliary-channel mapping request: a whole-map flag, one TAuxChlMap per main channel,
 * and a Guid as bytes. Builders fill AuxMapSetList through the live list and set the scalar
 * fields. The message exposes the same data read-only.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 设置辅助通道映射
    /// </summary>
    public sealed partial class TPacketSetAuxMap : GeneratedMessage<TPacketSetAuxMap, TPacketSetAuxMap.Builder>
    {
        /// <summary>
        /// Stored as a uint rather than a bool; nothing here limits it to 0 or 1.
        /// </summary>
        private uint isTotalMap_;
        private List<TAuxChlMap> auxMapSetList_ = new List<TAuxChlMap>();
        /// <summary>
        /// Starts empty, not null, so a request built without a Guid carries zero bytes.
        /// </summary>
        private ByteString guid_ = ByteString.Empty;

        public uint IsTotalMap
        {
            get { return isTotalMap_; }
        }

        public IList<TAuxChlMap> AuxMapSetList
        {
            get { return auxMapSetList_.AsReadOnly(); }
        }

        public int AuxMapSetCount
        {
            get { return auxMapSetList_.Count; }
        }

        public ByteString Guid
        {
            get { return guid_; }
        }

        public sealed class Builder : GeneratedBuilder<TPacketSetAuxMap, Builder>
        {
            public uint IsTotalMap
            {
                get { return result.isTotalMap_; }
                set { result.isTotalMap_ = value; }
            }

            public IList<TAuxChlMap> AuxMapSetList
            {
                get { return result.auxMapSetList_; }
            }

            public int AuxMapSetCount
            {
                get { return result.auxMapSetList_.Count; }
            }

            public ByteString Guid
            {
                get { return result.guid_; }
                set { result.guid_ = value; }
            }
        }
    }
}
