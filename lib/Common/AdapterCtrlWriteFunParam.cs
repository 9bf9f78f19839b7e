/*
 * Write functions and values that a control step sends to the adapter board.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 控制工步写入转接板的各功能与值
    /// </summary>
    public class AdapterCtrlWriteFunParam
    {
        public List<AdapterCtrlFunItem> ListCtrlFunItem = new List<AdapterCtrlFunItem>();
    }
}
