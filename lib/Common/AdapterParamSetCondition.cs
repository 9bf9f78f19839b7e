/*
 * Adapter board settings applied when a condition holds: write functions with their values, a flag
 * for a following jump, and the source that edited it.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 条件满足时设置转接板参数：写功能与值，HaveGoto 为设置后还要跳转
    /// </summary>
    public class AdapterParamSetCondition
    {
        public List<AdapterCtrlFunItem> ListFunItem = new List<AdapterCtrlFunItem>();
        public bool HaveGoto;
        /// <summary>
        /// Starts as StepOther.
        /// </summary>
        public BmsTriggerSendSignal.SrcType EditSrc = BmsTriggerSendSignal.SrcType.StepOther;

        public AdapterParamSetCondition Clone()
        {
            return this.DeepCopy();
        }

        public override string ToString()
        {
            List<string> list = new List<string>();
            foreach (AdapterCtrlFunItem item in ListFunItem)
            {
                // Example: functions A with values 1 and 2, and B with 3, give "A=1/2,B=3"; a null
                // WriteFun leaves only "=" and the values.
                list.Add(string.Format("{0}={1}", item.WriteFun == null ? string.Empty : item.WriteFun.FunName, string.Join("/", item.ListSetValue)));
            }
            return string.Join(",", list);
        }
    }
}
