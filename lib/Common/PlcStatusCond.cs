/*
 * Pairs a PLC address with an expected status. It formats them either as "address=status" or as a
 * full condition line with comparison and jump text.
 */
namespace Common
{
    /// <summary>
    /// PLC 状态条件：地址与期望的状态值
    /// </summary>
    public class PlcStatusCond
    {
        public string Address = string.Empty;
        public string Status = string.Empty;

        public override string ToString()
        {
            return string.Format("{0}={1}", Address, Status);
        }

        /// <summary>
        /// 条件的显示：地址 比较 状态 去向
        /// </summary>
        public string ToString(CompareBase.compareType compare, ConditionStep.jumpType jump)
        {
            // The four parts are joined by single spaces in the order address, comparison text,
            // status, jump text.
            return string.Format("{0} {1} {2} {3}", Address, CompareBase.Text(compare), Status, ConditionStep.Text(jump));
        }
    }
}
