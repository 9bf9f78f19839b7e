/*
 * Maps one main channel to its auxiliary channels and forms one entry of TPacketSetAuxMap's list.
 * Auxiliary channels are appended through Builder.AuxChlList, which is the live list. The
 * message's AuxChlList is a read-only wrapper over the same list, and AuxChlCount is its length.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 主通道的辅助通道映射
    /// </summary>
    public sealed partial class TAuxChlMap : GeneratedMessage<TAuxChlMap, TAuxChlMap.Builder>
    {
        private uint mainChlID_;
        /// <summary>
        /// Created here and never replaced in this code, so it is never null, only empty.
        /// </summary>
        private List<TAuxChl> auxChlList_ = new List<TAuxChl>();

        public uint MainChlID
        {
            get { return mainChlID_; }
        }

        public IList<TAuxChl> AuxChlList
        {
            get { return auxChlList_.AsReadOnly(); }
        }

        public int AuxChlCount
        {
            get { return auxChlList_.Count; }
        }

        public sealed class Builder : GeneratedBuilder<TAuxChlMap, Builder>
        {
            public uint MainChlID
            {
                get { return result.mainChlID_; }
                set { result.mainChlID_ = value; }
            }

            public IList<TAuxChl> AuxChlList
            {
                get { return result.auxChlList_; }
            }

            public int AuxChlCount
            {
                get { return result.auxChlList_.Count; }
            }
        }
    }
}
