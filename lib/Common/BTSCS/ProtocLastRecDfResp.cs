/*
 * Carries the reply to a last-data-time request, with one TZwjLastDfTime entry per device. Entries
 * are added through the Builder's DevsList, which is the live list. The message's DevsList wraps
 * that same list read-only.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSCS
{
    /// <summary>
    /// 获取最后数据时间的回应
    /// </summary>
    public sealed partial class ProtocLastRecDfResp : GeneratedMessage<ProtocLastRecDfResp, ProtocLastRecDfResp.Builder>
    {
        private List<TZwjLastDfTime> devsList_ = new List<TZwjLastDfTime>();

        public IList<TZwjLastDfTime> DevsList
        {
            // AsReadOnly wraps rather than copies, so entries added later through a builder still
            // show here.
            get { return devsList_.AsReadOnly(); }
        }

        public int DevsCount
        {
            get { return devsList_.Count; }
        }

        public sealed class Builder : GeneratedBuilder<ProtocLastRecDfResp, Builder>
        {
            public IList<TZwjLastDfTime> DevsList
            {
                get { return result.devsList_; }
            }

            public int DevsCount
            {
                get { return result.devsList_.Count; }
            }
        }
    }
}
