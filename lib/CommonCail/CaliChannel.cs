/*
 * Names one channel of a box and can link to the main control-box channel paired with it.
 */
namespace Common.Cail
{
    /// <summary>
    /// 校准通道: 所在的箱子和通道号
    /// </summary>
    public class CaliChannel
    {
        public CaliChannel(CailBox box, int chlID)
        {
            Box = box;
            ChlID = chlID;
        }

        public CailBox Box { get; set; }
        public int ChlID { get; set; }
        /// <summary>
        /// 与工装匹配的主控制箱通道
        /// </summary>
        public CaliChannel MainChl { get; set; }

        public override string ToString()
        {
            // Uses the box's own ToString, so the text depends on how CailBox formats itself.
            return string.Format("{0}-{1}", Box, ChlID);
        }
    }
}
