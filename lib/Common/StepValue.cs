using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 9系列工步的设定值表: 每种类型至多一项
    /// </summary>
    public class StepValue
    {
        public List<StepValueItem> ListValue = new List<StepValueItem>();

        /// <summary>
        /// 设定值, 同类型的旧值被替换
        /// </summary>
        public void SetValue(StepValueItem item)
        {
            ListValue.RemoveAll(v => v.T == item.T);
            ListValue.Add(item);
        }

        /// <summary>
        /// 该类型的设定值, 没有为 null
        /// </summary>
        public StepValueItem GetValue(StepValueItem.Type t)
        {
            return ListValue.Find(v => v.T == t);
        }
    }
}
