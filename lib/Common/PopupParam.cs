/*
 * Holds the approval dialog result as two parallel lists indexed by the type enum's value: one
 * checked flag and one text per item.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 审批窗口的结果：每个审批项是否选中与它的值，按 type 的顺序
    /// </summary>
    [System.Serializable]
    public class PopupParam
    {
        public enum type
        {
            /// <summary>
            /// 容量高(标称容量的百分比)
            /// </summary>
            High,
            LowDelay,
            HighDelay,
            LowEndTime,
            HighEndStartV,
            ChgDchgVolt,
            TbcPercentC,
            TbcPercentD,
            TempBoxH,
            ThermoH,
            EndCapacity,
        }

        public List<bool> ListChecked = new List<bool>();
        public List<string> ListItems = new List<string>();

        public PopupParam()
        {
            // Adds one entry per enum member, so after construction both lists have the same
            // length as type and (int)t is always a valid index. Adding an enum member grows them
            // automatically.
            foreach (type t in System.Enum.GetValues(typeof(type)))
            {
                ListChecked.Add(false);
                ListItems.Add(string.Empty);
            }
        }
    }
}
