/*
 * Carries the reply to a reserve-pause query as a protobuf message: a channel number plus the
 * reservation data as raw bytes. The message only exposes getters. Its nested Builder writes the
 * same fields directly into the message it holds, so values are set on the builder before the
 * message is read.
 */
using Google.ProtocolBuffers;

namespace BTSCS
{
    /// <summary>
    /// 查询预约暂停的回应: 通道号与预约数据(ReservePause 的编码)
    /// </summary>
    public sealed partial class ProtocGetReserveStop82Resp : GeneratedMessage<ProtocGetReserveStop82Resp, ProtocGetReserveStop82Resp.Builder>
    {
        private uint channelID_;
        /// <summary>
        /// Starts as ByteString.Empty, so an unset buffer reads as zero bytes rather than null.
        /// </summary>
        private ByteString reserveStopBuf_ = ByteString.Empty;

        public uint ChannelID
        {
            get { return channelID_; }
        }

        public ByteString ReserveStopBuf
        {
            get { return reserveStopBuf_; }
        }

        public sealed class Builder : GeneratedBuilder<ProtocGetReserveStop82Resp, Builder>
        {
            public uint ChannelID
            {
                get { return result.channelID_; }
                set { result.channelID_ = value; }
            }

            public ByteString ReserveStopBuf
            {
                get { return result.reserveStopBuf_; }
                set { result.reserveStopBuf_ = value; }
            }
        }
    }
}
