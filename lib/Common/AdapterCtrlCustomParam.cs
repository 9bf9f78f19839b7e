/*
 * Custom parameters of a control step: the write functions to drive and their values, copied with
 * DeepCopy.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 控制工步中转接板控制的自定义参数：写入的各功能与其值
    /// </summary>
    public class AdapterCtrlCustomParam
    {
        public List<AdapterCtrlFunItem> ListFunItem = new List<AdapterCtrlFunItem>();

        public AdapterCtrlCustomParam Clone()
        {
            // Relies on the DeepCopy extension for the copy.
            return this.DeepCopy();
        }
    }
}
