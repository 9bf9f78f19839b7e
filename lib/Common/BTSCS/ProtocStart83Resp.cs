/*
 * Holds the reply to a start command: a list of TStartChlInfo, one per started channel, each with
 * its test number. Builder.StartChlInfoList is the live list to add to. The message side only
 * offers a read-only view and a count.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSCS
{
    /// <summary>
    /// 启动的回应: 各通道的测试号
    /// </summary>
    public sealed partial class ProtocStart83Resp : GeneratedMessage<ProtocStart83Resp, ProtocStart83Resp.Builder>
    {
        private List<TStartChlInfo> startChlInfo_ = new List<TStartChlInfo>();

        public IList<TStartChlInfo> StartChlInfoList
        {
            get { return startChlInfo_.AsReadOnly(); }
        }

        public int StartChlInfoCount
        {
            get { return startChlInfo_.Count; }
        }

        public sealed class Builder : GeneratedBuilder<ProtocStart83Resp, Builder>
        {
            public IList<TStartChlInfo> StartChlInfoList
            {
                get { return result.startChlInfo_; }
            }
        }
    }
}
