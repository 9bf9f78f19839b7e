/*
 * Groups TempBoxMapItem entries sharing one action and other-device type; callers can fill ListMap
 * but cannot replace it.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 一次发送的一组温箱映射: 同一操作、同一温箱类型
    /// </summary>
    public class TempBoxMapTeam
    {
        public OtherDev.type OtherDevType { get; set; }
        public TempBoxMap.Action Action { get; set; }
        public List<TempBoxMapItem> ListMap { get; private set; } = new List<TempBoxMapItem>();

        /// <summary>
        /// 操作-温箱类型
        /// </summary>
        public string Key
        {
            // Joins both enum names with a hyphen; teams with the same action and type get equal
            // keys.
            get { return string.Format("{0}-{1}", Action, OtherDevType); }
        }
    }
}
