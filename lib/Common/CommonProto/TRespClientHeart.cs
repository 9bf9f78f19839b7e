/*
 * Protocol-buffer reply to a client heartbeat, carrying one list of devices and one list of
 * channels without data files. Readers of the message get ReadOnlyCollection views, so calling Add
 * on NoDfDevsList or NoDfChlsList throws NotSupportedException. The Builder returns the underlying
 * lists, so calling Add on them fills the message being built. Both lists start empty, so both
 * counts are 0 until items are added.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace CommonProto
{
    /// <summary>
    /// 客户端心跳的回应: 没有写数据文件的设备和通道
    /// </summary>
    public sealed partial class TRespClientHeart : GeneratedMessage<TRespClientHeart, TRespClientHeart.Builder>
    {
        private List<TNoDfDev> noDfDevs_ = new List<TNoDfDev>();
        private List<TNoDfChl> noDfChls_ = new List<TNoDfChl>();

        public IList<TNoDfDev> NoDfDevsList
        {
            get { return noDfDevs_.AsReadOnly(); }
        }

        public int NoDfDevsCount
        {
            get { return noDfDevs_.Count; }
        }

        public IList<TNoDfChl> NoDfChlsList
        {
            get { return noDfChls_.AsReadOnly(); }
        }

        public int NoDfChlsCount
        {
            get { return noDfChls_.Count; }
        }

        public sealed class Builder : GeneratedBuilder<TRespClientHeart, Builder>
        {
            public IList<TNoDfDev> NoDfDevsList
            {
                get { return result.noDfDevs_; }
            }

            public IList<TNoDfChl> NoDfChlsList
            {
                get { return result.noDfChls_; }
            }
        }
    }
}
