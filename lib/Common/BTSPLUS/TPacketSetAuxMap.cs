using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 设置辅助通道映射
    /// </summary>
    public sealed partial class TPacketSetAuxMap
    {
        private uint isTotalMap_;
        private List<TAuxChlMap> auxMapSetList_ = new List<TAuxChlMap>();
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

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TPacketSetAuxMap Copy()
        {
            TPacketSetAuxMap copy = (TPacketSetAuxMap)MemberwiseClone();
            copy.auxMapSetList_ = new List<TAuxChlMap>(auxMapSetList_);
            return copy;
        }

        public sealed class Builder
        {
            private TPacketSetAuxMap result;

            public Builder()
            {
                result = new TPacketSetAuxMap();
            }

            internal Builder(TPacketSetAuxMap message)
            {
                result = message.Copy();
            }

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

            public TPacketSetAuxMap Build()
            {
                TPacketSetAuxMap built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
