/*
 * Carries a Plus device's reply to a reserve-pause query: the channel number and a list of
 * TOneReserve entries, each of which may hold a cycle and step reservation. Entries go in through
 * Builder.OneReserveList, which is the live list. The message shows them read-only with a count.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// Plus设备查询预约暂停的回应: 通道号与各条预约
    /// </summary>
    public sealed partial class TRespReserveGet : GeneratedMessage<TRespReserveGet, TRespReserveGet.Builder>
    {
        private uint chNo_;
        /// <summary>
        /// Created here and never replaced, so a reply with no reservations has an empty list, not
        /// null.
        /// </summary>
        private List<TOneReserve> oneReserve_ = new List<TOneReserve>();

        public uint ChNo
        {
            get { return chNo_; }
        }

        public IList<TOneReserve> OneReserveList
        {
            get { return oneReserve_.AsReadOnly(); }
        }

        public int OneReserveCount
        {
            get { return oneReserve_.Count; }
        }

        public sealed class Builder : GeneratedBuilder<TRespReserveGet, Builder>
        {
            public uint ChNo
            {
                get { return result.chNo_; }
                set { result.chNo_ = value; }
            }

            public IList<TOneReserve> OneReserveList
            {
                get { return result.oneReserve_; }
            }
        }
    }
}
