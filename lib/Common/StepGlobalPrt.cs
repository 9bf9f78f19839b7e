/*
 * Holds file-wide step settings and reports how many of them are set.
 */
namespace Common
{
    /// <summary>
    /// 工步文件的全局设置：有效的辅助通道数
    /// </summary>
    public class StepGlobalPrt
    {
        public string ValidAuxChlCount = string.Empty;
        public AdapterAllPlc.ReadFunList ReadFuns;

        /// <summary>
        /// 已设置的全局项数
        /// </summary>
        public int Count()
        {
            // The count is 0 to 2: whitespace-only text and a null or empty ReadFuns list both
            // count as unset.
            int n = string.IsNullOrWhiteSpace(ValidAuxChlCount) ? 0 : 1;
            if (ReadFuns != null && ReadFuns.ListReadFunItem.Count > 0)
            {
                n++;
            }
            return n;
        }
    }
}
