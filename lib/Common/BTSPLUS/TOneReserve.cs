/*
 * Holds one reservation, optionally with a step reservation giving a cycle and a step number.
 * Whether that part is present is tracked separately in hasStepReserve, which the Builder keeps
 * matched to the value.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 一条预约: 按工步预约时有 StepReserve
    /// </summary>
    public sealed partial class TOneReserve : GeneratedMessage<TOneReserve, TOneReserve.Builder>
    {
        private bool hasStepReserve;
        private TStepReserve stepReserve_;

        public bool HasStepReserve
        {
            get { return hasStepReserve; }
        }

        public TStepReserve StepReserve
        {
            get { return stepReserve_; }
        }

        public sealed class Builder : GeneratedBuilder<TOneReserve, Builder>
        {
            public TStepReserve StepReserve
            {
                get { return result.stepReserve_; }
                // Assigning null clears the flag, so HasStepReserve is true only while a non-null
                // TStepReserve is stored.
                set { result.stepReserve_ = value; result.hasStepReserve = value != null; }
            }
        }
    }
}
