/*
 * Protocol-buffer message for an extended lower-level unit: the message exposes read-only
 * properties and Builder exposes settable ones. Builder setters write straight into the fields of
 * the builder's result instance, so values set before building appear in the built message.
 */
using Google.ProtocolBuffers;

namespace BTSCS
{
    /// <summary>
    /// 扩展下位机信息
    /// </summary>
    public sealed partial class ProXwjInfo : GeneratedMessage<ProXwjInfo, ProXwjInfo.Builder>
    {
        private int xwjID_;
        private uint xwjType_;
        /// <summary>
        /// Ver starts as an empty string, not null.
        /// </summary>
        private string ver_ = string.Empty;

        public int XwjID
        {
            get { return xwjID_; }
        }

        public uint XwjType
        {
            get { return xwjType_; }
        }

        public string Ver
        {
            get { return ver_; }
        }

        /// <summary>
        /// Each property reads and writes the matching field of result directly.
        /// </summary>
        public sealed class Builder : GeneratedBuilder<ProXwjInfo, Builder>
        {
            public int XwjID
            {
                get { return result.xwjID_; }
                set { result.xwjID_ = value; }
            }

            public uint XwjType
            {
                get { return result.xwjType_; }
                set { result.xwjType_ = value; }
            }

            public string Ver
            {
                get { return result.ver_; }
                set { result.ver_ = value; }
            }
        }
    }
}
