/*
 * Describes one channel that started: its unit, its channel and the test number assigned to it, as
 * listed in ProtocStart83Resp. Values are written through the Builder, whose setters store
 * directly into the held message, and read back through the message's getters.
 */
using Google.ProtocolBuffers;

namespace BTSCS
{
    /// <summary>
    /// 启动成功的一个通道: 单元号、通道号与测试号
    /// </summary>
    public sealed partial class TStartChlInfo : GeneratedMessage<TStartChlInfo, TStartChlInfo.Builder>
    {
        private int unitID_;
        private int chlID_;
        /// <summary>
        /// Unsigned, unlike the int unit and channel IDs; BackupManager also takes test numbers as
        /// uint and treats 0 as not yet assigned.
        /// </summary>
        private uint testID_;

        public int UnitID
        {
            get { return unitID_; }
        }

        public int ChlID
        {
            get { return chlID_; }
        }

        public uint TestID
        {
            get { return testID_; }
        }

        public sealed class Builder : GeneratedBuilder<TStartChlInfo, Builder>
        {
            public int UnitID
            {
                get { return result.unitID_; }
                set { result.unitID_ = value; }
            }

            public int ChlID
            {
                get { return result.chlID_; }
                set { result.chlID_ = value; }
            }

            public uint TestID
            {
                get { return result.testID_; }
                set { result.testID_ = value; }
            }
        }
    }
}
