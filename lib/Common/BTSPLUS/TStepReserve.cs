/*
 * Gives the cycle number and step number at which a reserve pause applies; TOneReserve holds one
 * when it has a step reservation. Both are unsigned and read 0 when unset. The Builder writes them
 * into its held message.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 预约暂停的循环号与工步号
    /// </summary>
    public sealed partial class TStepReserve : GeneratedMessage<TStepReserve, TStepReserve.Builder>
    {
        private uint cycleNo_;
        private uint stepNo_;

        public uint CycleNo
        {
            get { return cycleNo_; }
        }

        public uint StepNo
        {
            get { return stepNo_; }
        }

        public sealed class Builder : GeneratedBuilder<TStepReserve, Builder>
        {
            public uint CycleNo
            {
                get { return result.cycleNo_; }
                set { result.cycleNo_ = value; }
            }

            public uint StepNo
            {
                get { return result.stepNo_; }
                set { result.stepNo_ = value; }
            }
        }
    }
}
